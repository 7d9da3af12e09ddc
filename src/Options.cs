/*
 * Holds settings as static fields shared across scenes, starting at half volume with the game
 * cursor on, and applies the full-screen and cursor choices.
 */
using UnityEngine;

public class Options
{
   
    public static float MusicVolume = 0.5f;
    public static float SoundVolume = 0.5f;
    public static bool FullScreen;
    public static bool GameCursor = true;
    public static bool CloudSave;

    public static void fSetResolution()
    {
        fFullScreen(Screen.fullScreen);
    }

    public static void fFullScreen(bool fullScreen)
    {
        if (Status.isMobile) return;
        // Full screen uses 1920x1080 and windowed mode uses 1366x768; on mobile no resolution is
        // set.
        if (fullScreen)
            Screen.SetResolution(1920, 1080, fullScreen);
        else
            Screen.SetResolution(1366, 768, fullScreen);
    }

    public static void fLoadCursor()
    {
        // Needs a MainCursor texture under Resources, with its hotspot at the top-left. Null
        // restores the system cursor.
        if (GameCursor)
            Cursor.SetCursor((Texture2D)Resources.Load("MainCursor"), Vector2.zero, CursorMode.Auto);
        else
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

}
