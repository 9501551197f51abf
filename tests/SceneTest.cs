/*
 * Helpers shared by the scene tests: queue a build, run frames with held keys, capture console
 * output, check membership of the scene list, and make named, tagged boxes and a ready player.
 * Engine state is static and lives across tests, so tests run one at a time. A Load's builder
 * replaces the old one, and the next frame clears the old objects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test lays out its scene in a builder that the engine runs on loading scene 0, then runs frames.</summary>
public abstract class SceneTest
{
    /// <summary>
    /// Nothing is built until the next Run, whose first frame clears the scene and then builds.
    /// </summary>
    protected static void Load(Action build)
    {
        Engine.Builders[0] = build;
        SceneManager.LoadScene(0);
    }

    protected static void Run(int frames, string keys = "")
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame(keys);
    }

    protected static string Printed(Action action)
    {
        // The previous writer is restored in finally, so an exception still leaves the console as
        // it was.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); } finally { Console.SetOut(console); }
        return printed.ToString();
    }

    protected static bool InScene(GameObject obj) => Engine.Objects.Contains(obj);

    protected static GameObject Thing(string name, float x, float y = 0, string tag = "Untagged")
    {
        GameObject obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    /// <summary>
    /// The collider keeps its default 1 × 1 size, and boxes are triggers unless told otherwise.
    /// </summary>
    protected static GameObject Box(string name, float x, float y = 0, string tag = "Untagged", bool trigger = true)
    {
        GameObject obj = Thing(name, x, y, tag);
        obj.AddComponent<Collider2D>().isTrigger = trigger;
        return obj;
    }

    protected static Player MakePlayer(float x = 0, float y = 0)
    {
        // The player box is solid, so it gets collisions from solid boxes and trigger enters from
        // trigger boxes.
        GameObject obj = Box("Player", x, y, "Player", trigger: false);
        obj.AddComponent<Rigidbody2D>();
        obj.AddComponent<SpriteRenderer>();
        obj.AddComponent<Animator>();
        obj.AddComponent<AudioSource>();
        Player player = obj.AddComponent<Player>();
        player.speed = 0.5f;
        player.jumpForce = 4;
        player.scoreText = new GameObject("Score").AddComponent<Text>();
        player.signalEvent = new UnityEvent();
        return player;
    }
}
