using System;
using UnityEngine;

// The start: loads the scene as Unity would, then runs the game from commands read one a line.
public static class Program
{
    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
            Commands.Run(line, Console.Out);
    }

    public static void Start()
    {
        Engine.Reset();
        Scene.Build();
        Engine.Load();
        Engine.Frame();
    }
}
