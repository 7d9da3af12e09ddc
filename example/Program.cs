using System;
using UnityEngine;

/// <summary>
/// Starts the game at the splash and reads commands, one a line, from standard input until it
/// ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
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
