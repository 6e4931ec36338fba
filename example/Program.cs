// Starts the game: registers the scenes, loads the logo and plays the commands read from standard input.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Player.Begin();
        var player = new Player(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null && player.Run(line)) { }
    }
}
