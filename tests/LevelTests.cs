/*
 * Checks the level by playing key lines through Level.Play and matching the state text it returns.
 * xUnit makes a new instance for each test, so the constructor rebuilds the level every time. The
 * scene and input state are static, so each test depends on Build resetting them first.
 */
using System;
using System.IO;
using PixelCrew.Components;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

// The jobs of shared/JOBS.md on the level that the start builds, read from the lines it prints.
public class LevelTests
{
    public LevelTests() => Level.Build();

    [Fact]
    public void Run()
    {
        Assert.StartsWith("hero (2.00, 1.00, 0.00) velocity (5.00, 0.00)", Level.Play("d 10"));
        Level.Play("a 5");
        Assert.StartsWith("hero (1.00, 1.00, 0.00) velocity (0.00, 0.00)", Level.Play("wait 1"));
    }

    [Fact]
    public void JumpAndDrop()
    {
        Level.Play("wait 1");
        // Two frames at a speed of 10 and 0.02 s each lift the hero by 0.4, from 1.00 to 1.40.
        Assert.StartsWith("hero (0.00, 1.40, 0.00) velocity (0.00, 10.00)", Level.Play("w 2"));
        Assert.Contains("velocity (0.00, 2.50)", Level.Play("wait 2"));
        Assert.StartsWith("hero (0.00, 0.60", Level.Play("s 5"));
        Assert.Contains("velocity (0.00, 10.00)", Level.Play("w 2"));
    }

    [Fact]
    public void SaySomething()
    {
        // Console output is captured so the logged greeting can be read. It must appear only when
        // h is released, not when it is pressed.
        var log = new StringWriter();
        Console.SetOut(log);
        InputAction.Key("h", true);
        Assert.Equal("", log.ToString());
        InputAction.Key("h", false);
        Assert.Equal("Hello world!" + Environment.NewLine, log.ToString());
    }

    [Fact]
    public void Exit()
    {
        // escape is played first and sets quitCalled, so Main never reads d 10 and the hero stays
        // at x 0.
        Console.SetIn(new StringReader("escape 1\nd 10\n"));
        Level.Main();
        Assert.True(Application.quitCalled);
        Assert.Equal(0, GameObject.Find("Hero").transform.position.x);
    }

    [Fact]
    public void GroundCheck()
    {
        Assert.Contains("ground True/False", Level.Play("wait 1"));
        Assert.Contains("ground True/True", Level.Play("a 28"));
        Assert.Contains("ground False/False", Level.Play("w 1"));
    }

    [Fact]
    public void TagTrigger()
    {
        // An Enemy-tagged box on the coin's spot overlaps the coin trigger but lacks the Player
        // tag, so the coin stays until the hero walks in.
        new GameObject("Other") { tag = "Enemy", transform = { position = new Vector3(5, 1, 0) } }
            .AddComponent<Collider2D>().size = new Vector2(1, 1);
        Assert.EndsWith("coin here", Level.Play("wait 2"));
        Assert.EndsWith("coin gone", Level.Play("d 25"));
    }

    [Fact]
    public void DestroyObject()
    {
        // The call only queues the coin, which leaves the scene when the next Frame ends.
        GameObject.Find("Coin").GetComponent<DestroyObjectComponent>().DestroyObject();
        Assert.NotNull(GameObject.Find("Coin"));
        Engine.Frame();
        Assert.Null(GameObject.Find("Coin"));
    }

    [Fact]
    public void CameraFollow()
    {
        // 0.19 fits two frames, Build's and this one, each closing a tenth of the gap to the
        // hero's y of 1 (5 × 0.02 = 0.1): 0 → 0.10 → 0.19.
        Assert.Contains("camera (0.00, 0.19, -10.00)", Level.Play("wait 1"));
    }
}
