/*
 * Drives the game frame by frame and checks the player's motion, the pillars spawned, the printed
 * sounds and HUD, and the saved high score. xUnit builds a new instance for every test, so the
 * constructor redirects console output, resets the stored high score, reloads the level and runs
 * its first frame before each test; Frames then feeds one key into the input set ahead of each
 * simulated frame.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, as the stand-in's state is static.
public class GameTests
{
    readonly StringWriter printed = new();

    public GameTests()
    {
        Console.SetOut(printed);
        PlayerPrefs.SetInt("HighScore", 0);
        Program.Load();
        // This first frame runs the level action queued by LoadLevel, so the player and spawner
        // exist before the properties below look them up.
        Frames(1);
        // Held at the origin, the player fits through every gap.
        (Player.gravityScale, Player.velocity) = (0, new());
    }

    static Rigidbody2D Player => GameObject.Find("player").GetComponent<Rigidbody2D>();
    static CreatePillars Spawner => GameObject.Find("spawner").GetComponent<CreatePillars>();

    static void Frames(int count, string key = "")
    {
        // The key is added again before every frame, since Frame clears the input set at its end.
        for (int i = 0; i < count; i++) { Input.keys.Add(key); Application.Frame(); }
    }

    [Fact]
    public void FlapAndJumpSound()
    {
        Frames(10, "space");
        Assert.Equal(6, Player.velocity.y, 3);
        Frames(10, "mouse 0");
        Assert.Equal(6, Player.velocity.y, 3);
        // Split yields one more piece than there are matches, so 11 means ten jump sounds were
        // printed.
        Assert.Equal(11, printed.ToString().Split("jump").Length);
    }

    [Fact]
    public void Pillars()
    {
        Frames(99);
        Assert.Equal(2, GameObject.scene.Count);
        Frames(125);
        var pillar = GameObject.scene[2].transform.position;
        Assert.Equal(3, GameObject.scene.Count);
        Assert.Equal(8 - 9.84f, pillar.x, 3);
        Assert.InRange(pillar.y, -2, 2);
        Frames(1);
        Assert.Equal(4, GameObject.scene.Count);
    }

    [Fact]
    public void Hud()
    {
        Frames(1);
        Assert.Equal("Position in Queue: 10\nScore: 0\nHighScore: 0\n", printed.ToString());
    }

    [Fact]
    public void ScoreThenCrash()
    {
        Player.transform.position.y = 4.9f; // in the way of every top pipe
        Frames(289);
        Assert.Equal((1, 9, 2), (Spawner.score, Spawner.queue, printed.ToString().Split("murloc").Length));
        Frames(1);
        Assert.Equal((0, 10), (Spawner.score, Spawner.queue));
    }

    [Fact]
    public void FallingOffScreenKeepsTheHighScore()
    {
        Frames(215); // the first pillar has passed
        Player.gravityScale = 1;
        Frames(150);
        Assert.Equal(2, Spawner.score);
        Frames(1);
        Assert.EndsWith("Score: 0\nHighScore: 2\n", printed.ToString());
        Frames(1, "escape");
        Assert.Equal("HighScore=2\n", File.ReadAllText("PlayerPrefs.txt"));
        Assert.False(Application.isPlaying);
    }
}
