using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game is one process-wide state, as Unity's is: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the player does, with the engine reset and the saves in a folder of their
/// own, and keeps what the game logs (scene loads, music, sounds, ads).
/// </summary>
public static class Game
{
    public static readonly List<string> Log = new List<string>();

    static Game()
    {
        Application.logMessageReceived += (message, stackTrace, type) => Log.Add(message);
    }

    /// <summary>
    /// Starts on a new save, or again on the save in saveFolder. Returns the save folder.
    /// </summary>
    public static string Start(string saveFolder = null)
    {
        Engine.Reset();
        typeof(WordGameTool).GetField("it", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        EXADSManager.Init(null);
        saveFolder = saveFolder ?? Directory.CreateTempSubdirectory("save").FullName;
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveFolder);
        Log.Clear();
        Player.Start();
        return saveFolder;
    }

    /// <summary>
    /// Starts on a save written beforehand, e.g. one made the day before.
    /// </summary>
    public static string StartOn(string saveJson)
    {
        string saveFolder = Directory.CreateTempSubdirectory("save").FullName;
        File.WriteAllText(Path.Combine(saveFolder, "UserData.solsavia"), saveJson);
        return Start(saveFolder);
    }

    /// <summary>
    /// Types the player's commands; returns what they showed.
    /// </summary>
    public static string Run(params string[] commands)
    {
        string output = "";
        foreach (string command in commands)
        {
            output += Player.Run(command);
        }
        return output;
    }

    public static string Save(string saveFolder)
    {
        return File.ReadAllText(Path.Combine(saveFolder, "UserData.solsavia"));
    }
}
