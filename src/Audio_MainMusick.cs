using UnityEngine;

/// <summary>
/// The menu and map music: kept across scenes, looped at the music volume; it stops the level
/// music when it starts.
/// </summary>
public class Audio_MainMusick : MonoBehaviour
{
    public static Audio_MainMusick gate;
    public AudioSource source;

    void Awake()
    {
        gate = this;
        DontDestroyOnLoad(gameObject);
        if (Audio_GriddleMusick.gate != null)
            Destroy(Audio_GriddleMusick.gate.gameObject);
        source.loop = true;
        source.volume = Options.MusicVolume;
        source.Play();
    }

    void Update()
    {
        source.volume = Options.MusicVolume;
    }
}
