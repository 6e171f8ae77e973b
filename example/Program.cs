// The example host: it does Unity's part for the game's scripts. It registers the five scenes,
// loads Splash, and plays typed commands from standard input until the input ends or the game quits.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        var commands = new Commands();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            commands.Run(line);
        }
    }
}
