using UnityEngine;

/// <summary>
/// The level music: kept across scenes, looped at the music volume; it stops the main music when
/// it starts.
/// </summary>
public class Audio_GriddleMusick : MonoBehaviour
{
    public static Audio_GriddleMusick gate;
    public AudioSource source;

    void Awake()
    {
        gate = this;
        DontDestroyOnLoad(gameObject);
        if (Audio_MainMusick.gate != null)
            Destroy(Audio_MainMusick.gate.gameObject);
        source.loop = true;
        source.volume = Options.MusicVolume;
        source.Play();
    }

    void Update()
    {
        source.volume = Options.MusicVolume;
    }
}
