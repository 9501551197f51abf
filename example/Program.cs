// The host's part of the Unity engine: lays out one level from the scripts and plays it from keys on
// standard input, one line a frame with the letters held in it: a left, d right, w jump.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // The fire is built before the scene loads. The first frame's load clears the object list,
        // so it drops out of the scene: its Fire and DestroyFire never run, and it is kept only
        // through the reference handed to the boss in Build.
        GameObject fire = Box("Fire", "Fire", 0, 0);
        Fire flight = fire.AddComponent<Fire>();
        flight.x_speed = -5;
        flight.speed_up = 1;
        fire.AddComponent<DestroyFire>();
        fire.AddComponent<Rigidbody2D>();
        // The builder runs again on every reload. It captures this one prefab and lays out every
        // other object anew each time.
        Engine.Builders[0] = () => Build(fire);
        // This only marks scene 0 as pending; Build runs at the start of the first Engine.Frame.
        SceneManager.LoadScene(0);
        int frame = 0;
        // Each input line is one frame, and ReadLine gives null at the end of input, which ends
        // the loop.
        for (string keys; (keys = Console.ReadLine()) != null;)
        {
            Engine.Frame(keys);
            // A reload replaces every object, so the player and the camera are looked up by name
            // each frame instead of being held.
            Player player = GameObject.Find("Player").GetComponent<Player>();
            Console.WriteLine($"frame {++frame} player {player.transform.position} score {player.scoreText.text} camera {GameObject.Find("Main Camera").transform.position}");
        }
        // Objects without an Animator print a blank state through the null-conditional.
        foreach (GameObject obj in Engine.Objects)
            Console.WriteLine($"{obj.name} {obj.transform.position} {obj.GetComponent<Animator>()?.state}");
    }

    private static void Build(GameObject fire)
    {
        // Spans x −10 to 70 with its top at y 0. The player below is 1 tall at y 0.5, so |0.5 −
        // (−0.5)| = 1 ≤ (1 + 1) / 2. Both solid boxes therefore touch on the first frame and
        // exchange OnCollisionEnter2D.
        Box("Ground", "Ground", 30, -0.5f, 80, 1, false);
        GameObject body = Box("Player", "Player", 0, 0.5f, 1, 1, false);
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<SpriteRenderer>();
        body.AddComponent<Animator>();
        body.AddComponent<AudioSource>();
        Player player = body.AddComponent<Player>();
        player.speed = 0.5f;
        player.jumpForce = 5;
        player.health = 3;
        // The score label is an object of its own with no collider, so it takes part in no
        // contacts.
        player.scoreText = new GameObject("Score").AddComponent<Text>();
        player.signalEvent = new UnityEvent();
        MainCamera camera = new GameObject("Main Camera").AddComponent<MainCamera>();
        camera.transform.position = new Vector3(0, 1, -10);
        camera.trackingObject = body.transform;

        Box("Pit", "Died", -5, 0.5f);
        GameObject coin = Box("Coin", "Coin", 5, 1);
        CoinScore score = coin.AddComponent<CoinScore>();
        score.count = 1;
        score.audioClip = new AudioClip { name = "coin" };
        Coins bob = coin.AddComponent<Coins>();
        bob.speed = 0.005f;
        bob.flag = 1;
        Box("Bonus", "BonusB", 10, 0.5f);
        Enemy enemy = Thing("Enemy", 15, 1.5f).AddComponent<Enemy>();
        enemy.speed = 0.02f;
        enemy.positions = new[] { new Vector3(14, 1.5f, 0), new Vector3(16, 1.5f, 0) };
        // The Kill box is placed at the enemy's spot before it is parented. The parent setter
        // keeps its world position, so it then rides with the enemy between x 14 and 16 and goes
        // with it when the enemy is destroyed.
        Box("Kill", "Kill", 15, 0.75f, 1, 0.5f).transform.parent = enemy.transform;
        Box("Roket", "Roket", 25, 0.5f);
        // Bossname matches the name given to the boss object made below.
        Box("Head", "Untagged", 35, 0.5f).AddComponent<Bosshead>().Bossname = "Boss";
        GameObject boss = Thing("Boss", 40, 3);
        boss.AddComponent<Animator>();
        MoveBoss wander = boss.AddComponent<MoveBoss>();
        wander.x_begin = 40;
        wander.y_begin = 3;
        wander.x_speed = 1;
        wander.x_distance = 3;
        wander.speedfire = 0.5f;
        // The boss gets the prefab made in Main, not an object of this scene.
        wander.Fire = fire;
        // This is parented like the Kill box, so this Boss-tagged box moves with the boss.
        Box("Hit", "Boss", 40, 0.5f).transform.parent = boss.transform;
        Box("Wall", "Stena", 30, 3, 1, 2, false);
        Box("Pipe", "Pipe", 60, 0.5f);

        Move walker = Thing("Walker", 20, 5).AddComponent<Move>();
        walker.x_begin = 18;
        walker.x_end = 22;
        walker.y_begin = 4;
        walker.y_end = 6;
        walker.x_speed = 2;
        Move1 walker1 = Thing("Walker1", 30, 6).AddComponent<Move1>();
        walker1.x_distance = 4;
        walker1.x_speed = 2;
        Platform platform = Thing("Platform", 50, 3).AddComponent<Platform>();
        platform.x_begin = 48;
        platform.x_end = 52;
        platform.y_begin = 2;
        platform.y_end = 4;
        platform.x_speed = 1;
        Thing("Cloud", 0, 8).AddComponent<Clouds>().speed = 2;
        Thing("Script", 0, 0).AddComponent<NewBehaviourScript>();
    }

    /// <summary>
    /// This only names and places the object; the GameObject constructor has already added it to
    /// the scene list.
    /// </summary>
    private static GameObject Thing(string name, float x, float y)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    /// <summary>
    /// Width and height size a box centred on the position. Boxes default to triggers, and the
    /// solid ones pass false.
    /// </summary>
    private static GameObject Box(string name, string tag, float x, float y, float width = 1, float height = 1, bool trigger = true)
    {
        GameObject obj = Thing(name, x, y);
        obj.tag = tag;
        Collider2D box = obj.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return obj;
    }
}
