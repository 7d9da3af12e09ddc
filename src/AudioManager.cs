using UnityEngine;

/// <summary>
/// Plays the game's sounds at the sound volume; made in the loader and kept across scenes.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager gate;
    public AudioSource source;
    public AudioClip[] clips;

    void Awake()
    {
        gate = this;
        DontDestroyOnLoad(gameObject);
    }

    public void fPlaySound(string key)
    {
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i].name == key)
            {
                source.PlayOneShot(clips[i], Options.SoundVolume);
                return;
            }
        }
    }
}
