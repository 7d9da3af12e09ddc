/*
 * Shows the frame rate in a label that survives scene loads. The value is sampled once per second
 * from one frame's unscaled delta, so 0.02 s shows 50.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
    public static string fpsText = string.Empty;
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        InvokeRepeating("fFPS", 0f, 1f);
    }

    void fFPS()
    {
        fpsText = (int)(1f / Time.unscaledDeltaTime) + string.Empty;
    }

    void OnGUI()
    {
        GUI.Label(new Rect(20, 10, 200, 50), "<size=30><color=#ff0055>" + fpsText + "</color></size>");
    }
}
