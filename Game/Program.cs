// The host: the scene that the Unity editor would hold, played in real time.
using System;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Load()
    {
        // An asset, so loading clears it from the scene; the player fits its gap at any drop.
        var pillar = new GameObject("pillar");
        pillar.transform.position = new(8, 2, 0);
        pillar.AddComponent<Rigidbody2D>().gravityScale = 0;
        pillar.AddComponent<Obtacles>();
        foreach (var y in new[] { 7.5f, -7.5f })
        {
            var pipe = pillar.AddComponent<BoxCollider2D>();
            (pipe.offset, pipe.size) = (new(0, y), new(1, 10));
        }
        Application.level = () =>
        {
            var player = new GameObject("player");
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<BoxCollider2D>();
            player.AddComponent<AudioSource>();
            player.AddComponent<Movement>().murlocSound = new() { name = "murloc" };
            player.AddComponent<Sounds>().jumpSound = new() { name = "jump" };
            var spawner = new GameObject("spawner").AddComponent<CreatePillars>();
            (spawner.pillars, spawner.queue) = (pillar, 10);
        };
        Application.LoadLevel(0);
    }

    static void Main()
    {
        for (Load(); Application.isPlaying; Application.Frame(), Thread.Sleep(20))
            while (Console.KeyAvailable)
                Input.keys.Add(Console.ReadKey(true).Key switch { ConsoleKey.Enter => "mouse 0", ConsoleKey.Spacebar => "space", var key => key.ToString().ToLower() });
    }
}
