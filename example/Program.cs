using System;
using UnityEngine;

// Starts the game at Splash, then reads one command a line from standard input until its end or
// until the game quits.
public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) { Host.Run(line); }
    }
}
