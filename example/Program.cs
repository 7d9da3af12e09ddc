using System;
using UnityEngine;

/// <summary>
/// Starts the game at the splash and reads commands, one a line, from standard input until it
/// ends or the game quits. GAME_DATA names another data folder (the engine's dataPath), beside
/// which a player's Resources/Game.xml, logo/ and Resources/Logs/ are found.
/// </summary>
public static class Program
{
    public static void Main()
    {
        string data = Environment.GetEnvironmentVariable("GAME_DATA");
        if (!string.IsNullOrEmpty(data)) Application.dataPath = data;
        Commands.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string output = Commands.Execute(line);
            if (output.Length > 0) Console.WriteLine(output);
            if (Host.quitRequested) break;
        }
    }
}
