using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the player: loads the saved PlayerPrefs, opens MainScene (or the scene named by the first
/// argument) and runs the typed commands read from standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        PlayerPrefs.FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        PlayerPrefs.Load();
        Host.Start(args.Length > 0 ? args[0] : "MainScene");
        string line;
        while (!Host.Ended && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected && line.Trim().Length > 0)
            {
                Console.WriteLine("> " + line.Trim());
            }
            string output = Host.Execute(line);
            if (output.Length > 0)
            {
                Console.WriteLine(output);
            }
        }
        if (!Host.Ended)
        {
            Host.Execute("quit");
        }
    }
}
