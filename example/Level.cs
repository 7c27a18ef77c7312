// The start, doing the host's part: builds the level that a scene would hold, plays typed input.
using System;
using PixelCrew.Components;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.InputSystem;

public static class Level
{
    /// <summary>Builds a new level and plays the frame in which it wakes.</summary>
    public static void Build()
    {
        // Without this, objects and held keys from an earlier Build would stay, and
        // GameObject.Find could return the old hero.
        Engine.Reset();
        // Ground is on layer 6 and the block on layer 7, the bits 1 << 6 and 1 << 7 that the two
        // LayerCheck masks below test.
        Box(new GameObject("Ground") { layer = 6 }, 100, 1, false);
        Box(new GameObject("Block") { layer = 7, transform = { position = new Vector3(-6, 0, 0) } }, 1, 1, false);

        // The Player tag is what the coin's trigger compares against.
        var hero = new GameObject("Hero") { tag = "Player", transform = { position = new Vector3(0, 1, 0) } };
        hero.AddComponent<Rigidbody2D>();
        Box(hero, 0.8f, 1.2f, true);
        var groundCheck = hero.AddComponent<LayerCheck>()
            .Set("_groundLayer1", new LayerMask { value = 1 << 6 }).Set("_groundLayer2", new LayerMask { value = 1 << 7 });
        // Set writes each named field by reflection as a scene file would; a misspelt name makes
        // GetField return null and the call throw.
        var hero1 = hero.AddComponent<Hero1>().Set("_speed", 5f).Set("_jumpSpeed", 10f).Set("_groundChek", groundCheck);
        hero.AddComponent<HeroInputReader>().Set("_hero", hero1);

        var coin = new GameObject("Coin") { transform = { position = new Vector3(5, 1, 0) } };
        Box(coin, 1, 1, true);
        var action = new UnityEvent();
        // When the hero enters the coin's trigger, this event calls DestroyObject, and the coin
        // leaves the scene when that frame ends.
        action.AddListener(coin.AddComponent<DestroyObjectComponent>().Set("_objectToDestroy", coin).DestroyObject);
        coin.AddComponent<PixelCrew.Components.EnterTriggerComponent>().Set("_tag", "Player").Set("_action", action);

        new GameObject("Camera") { transform = { position = new Vector3(0, 0, -10) } }
            .AddComponent<FollowTarget>().Set("_target", hero.transform).Set("_damping", 5f);
        // The components added above get Awake, OnEnable and Start only in this first Frame.
        Engine.Frame();
    }

    private static void Box(GameObject owner, float width, float height, bool isTrigger)
        => owner.AddComponent<Collider2D>().Set("size", new Vector2(width, height)).Set("isTrigger", isTrigger);

    /// <summary>Holds KEY for FRAMES frames, then tells the level's state.</summary>
    public static string Play(string line)
    {
        // A line is KEY FRAMES, such as d 10; a line without a second word throws.
        var words = line.Split(' ');
        InputAction.Key(words[0], true);
        for (var frame = int.Parse(words[1]); frame > 0; frame--) Engine.Frame();
        InputAction.Key(words[0], false);
        var hero = GameObject.Find("Hero");
        var check = hero.GetComponent<LayerCheck>();
        return $"hero {hero.transform.position} velocity {hero.GetComponent<Rigidbody2D>().velocity} ground"
            + $" {check.IsTocherLayer1}/{check.IsTocherLayer2} camera {GameObject.Find("Camera").transform.position}"
            + (GameObject.Find("Coin") == null ? " coin gone" : " coin here");
    }

    public static void Main()
    {
        Build();
        // quitCalled is checked before each read, so no line after the one that quits is played.
        for (string line; !Application.quitCalled && (line = Console.ReadLine()) != null;) Console.WriteLine(Play(line));
    }
}
