using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example does, with the profiles and the data folder in a fresh temporary
/// folder for each test.
/// </summary>
public static class Play
{
    public static string Home;

    /// <summary>A fresh engine and save folder; no scene loaded yet.</summary>
    public static void Fresh()
    {
        Home = Path.Combine(Path.GetTempPath(), "nonogram-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(Home, "Game_Data"));
        Directory.CreateDirectory(Path.Combine(Home, "config"));
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
        Application.dataPath = Path.Combine(Home, "Game_Data");
        Host.Reset();
        SceneBuilders.Register();
        // A new process starts with the game's static state at rest.
        Status.onPause = false;
        Tutorial_Static.enable = false;
    }

    /// <summary>A fresh engine whose Game.xml, beside the data folder, names the phone platform.</summary>
    public static void Phone()
    {
        Fresh();
        Directory.CreateDirectory(Path.Combine(Home, "Resources"));
        File.WriteAllText(Path.Combine(Home, "Resources", "Game.xml"), "<Game platform=\"googleplay_freemium\" language=\"en\" fullScreen=\"false\" />");
    }

    /// <summary>The game from its first scene, as the example starts it.</summary>
    public static void Start(bool phone = false)
    {
        if (phone) Phone(); else Fresh();
        Host.LoadScene("Splash");
    }

    /// <summary>The loader scene's first frame: platform, strings, header, numbers and trophies set.</summary>
    public static void Loaded()
    {
        Fresh();
        Host.LoadScene(Scenes.loader);
        Host.Frame();
    }

    /// <summary>The game started and waited into the main menu.</summary>
    public static void ToMenu(bool phone = false)
    {
        Start(phone);
        Host.RunSeconds(12);
    }

    /// <summary>A new profile "Ann" made in the main menu, and the map opened from its play button.</summary>
    public static void ToMap(bool phone = false)
    {
        ToMenu(phone);
        Do("type NameField Ann", "call GUI_Profiler.fCreate", "call LoaderBar.fLoadLevel", "wait 2");
    }

    /// <summary>The map, then a level of pack 0 opened from the level window, with the levels before it open.</summary>
    public static void ToLevel(int level, bool phone = false)
    {
        ToMap(phone);
        for (int i = 0; i <= level; i++) LVL.gate.LevelOpen[0, i] = true;
        ProfilerSaver.fSaveLevels();
        ProfilerSaver.fSaveFile();
        Do("call GUI_Map_Buttons.fLevelSelect 0", "call GUI_Map_Buttons.fLoadLevel " + level, "wait 2");
    }

    /// <summary>A stroke with mouse button b from one cell to another.</summary>
    public static string Stroke(int x0, int y0, int x1, int y1, int b = 0)
    {
        return Do("over X=" + x0 + "; Y=" + y0, "press " + b, "over X=" + x1 + "; Y=" + y1, "release " + b);
    }

    /// <summary>Paints every cell of the level's solution, column by column.</summary>
    public static void Solve()
    {
        for (int x = 0; x < Griddle.gate.girdSize[0]; x++)
            for (int y = 0; y < Griddle.gate.girdSize[1]; y++)
                if (Griddle.gate.controlCells[x, y] == Griddle.paint && Griddle.gate.paintedCells[x, y] != Griddle.paint)
                {
                    int end = y;
                    while (end + 1 < Griddle.gate.girdSize[1] && Griddle.gate.controlCells[x, end + 1] == Griddle.paint) end++;
                    Stroke(x, y, x, end);
                    y = end;
                }
    }

    /// <summary>Quits and starts the game again over the same save folder.</summary>
    public static void Restart()
    {
        Host.Reset();
        SceneBuilders.Register();
        Host.LoadScene("Splash");
        Host.RunSeconds(12);
    }

    /// <summary>Carries out example commands; returns what they printed.</summary>
    public static string Do(params string[] lines)
    {
        StringBuilder sb = new StringBuilder();
        foreach (string line in lines) sb.AppendLine(Commands.Execute(line));
        return sb.ToString();
    }

    public static string SaveFolder { get { return ProfilerData.myPath; } }
}
