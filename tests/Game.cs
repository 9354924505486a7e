using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game at Splash as the program does, on a cleared engine, and keeps what it prints.
public sealed class Game : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    public Game()
    {
        Console.SetOut(output);
        Engine.Reset();
        Host.Start();
    }

    // Runs typed commands and returns what they printed.
    public string Run(params string[] commands)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string command in commands) { Host.Run(command); }
        return output.ToString().Substring(from);
    }

    public string Printed { get { return output.ToString(); } }

    // Loads a scene as the game's own SceneManager.LoadScene does, and lets it start.
    public string Load(string scene, double seconds = 0.1)
    {
        SceneManager.LoadScene(scene);
        return Run("wait " + seconds);
    }

    // A level as its level button starts it: the chosen car and level in PlayerPrefs; past loading.
    public GamePlay Level(int level, int car = 1)
    {
        PlayerPrefs.SetInt("car", car);
        PlayerPrefs.SetInt("CurrentLevel", level);
        Load(level < 11 ? "Level1" : "Level2", 1.2);
        return (GamePlay)UnityEngine.Object.FindObjectOfType(typeof(GamePlay));
    }

    public static T Find<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
