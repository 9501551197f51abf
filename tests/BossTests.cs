/*
 * Drives MoveBoss, Fire, DestroyFire and Bosshead through a scene load and counted frames, each
 * 0.02 s of game time. It checks position, x scale, spawned shots, printed text and Animator
 * state. Shots are counted as objects named Fire(Clone), the name Instantiate gives copies of the
 * prefab. Boxes that must meet are put on the same spot, so their contact starts on the first
 * frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : SceneTest
{
    /// <summary>
    /// Made outside the builder, so the first frame's load clears it from the scene and it serves
    /// only as the boss's template. Without a Rigidbody2D there is no velocity to aim.
    /// </summary>
    private static GameObject FirePrefab(bool withBody = true)
    {
        GameObject fire = Box("Fire", 0);
        if (withBody)
            fire.AddComponent<Rigidbody2D>();
        return fire;
    }

    private static MoveBoss MakeBoss(GameObject prefab, float x)
    {
        // A player at x 0 is placed in every boss scene, left of the boss in the firing tests.
        Thing("Player", 0);
        MoveBoss boss = Thing("Boss", x).AddComponent<MoveBoss>();
        boss.x_begin = x;
        boss.Fire = prefab;
        boss.speedfire = 0.5f;
        return boss;
    }

    private static GameObject[] Fires() => Engine.Objects.Where(o => o.name == "Fire(Clone)").ToArray();

    [Fact]
    public void BossTurnsAfterItsDistanceAndDrawsANewOne()
    {
        GameObject prefab = FirePrefab();
        MoveBoss boss = null;
        // x_speed 50 × 0.02 s moves 1 unit a frame. Expected: scale −1 after the first frame; at
        // the second, x_begin + 2 = 2, scale 1 and a new distance within 5..24; at the third, back
        // at 1.
        Load(() => { boss = MakeBoss(prefab, 0); boss.x_speed = 50; boss.x_distance = 2; });
        Run(1);
        Assert.Equal(-1f, boss.transform.localScale.x);
        Run(1);
        Assert.Equal(2f, boss.transform.position.x, 3);
        Assert.Equal(1f, boss.transform.localScale.x);
        Assert.InRange(boss.x_distance, 5, 24);
        Run(1);
        Assert.Equal(1f, boss.transform.position.x, 3);
    }

    [Fact]
    public void BossFiresAtThePlayerEveryFiveSeconds()
    {
        GameObject prefab = FirePrefab();
        Load(() => MakeBoss(prefab, 10));
        // Okei is expected when a shot is aimed. The first shot appears on the first frame at the
        // boss's spot, (10, 0, 0), with x velocity −5.
        Assert.Contains("Okei", Printed(() => Run(1)));
        GameObject fire = Assert.Single(Fires());
        Assert.Equal(new Vector3(10, 0, 0), fire.transform.position);
        Assert.Equal(-5f, fire.GetComponent<Rigidbody2D>().velocity.x);
        // Counting the first frame, 250 frames take Now up to 4.98 s. The 251st frame is at 5.0 s
        // and brings the second shot.
        Run(249);
        Assert.Single(Fires());
        Run(1);
        Assert.Equal(2, Fires().Length);
    }

    [Fact]
    public void FireWithoutABodyIsNotAimed()
    {
        GameObject prefab = FirePrefab(withBody: false);
        Load(() => MakeBoss(prefab, 10));
        // Without a body the shot still spawns, but nothing is printed.
        Assert.DoesNotContain("Okei", Printed(() => Run(1)));
        Assert.Single(Fires());
    }

    [Fact]
    public void FireFliesFromItsSpawn()
    {
        Fire fire = null;
        Load(() =>
        {
            fire = Thing("Fire", 5, 1).AddComponent<Fire>();
            fire.x_speed = 2;
            fire.y_speed = 1;
            fire.speed_up = 5;
        });
        // Ten frames are 0.2 s. The expected moves, 2 × 5 × 0.2 = 2 along x and 1 × 5 × 0.2 = 1
        // along y, equal speed times speed_up times that time.
        Run(10);
        Assert.Equal(7f, fire.transform.position.x, 3);
        Assert.Equal(2f, fire.transform.position.y, 3);
    }

    [Fact]
    public void FireStopsOnlyAtAStena()
    {
        GameObject stopped = null, flying = null;
        Load(() =>
        {
            stopped = Box("Fire", 0);
            stopped.AddComponent<DestroyFire>();
            Box("Wall", 0, 0, "Stena", trigger: false);
            flying = Box("Fire", 10);
            flying.AddComponent<DestroyFire>();
            Box("Ground", 10, 0, "Ground", trigger: false);
        });
        // Each fire overlaps its solid box on the first frame. A Destroy with no delay runs at
        // that frame's end, so only the fire touching Stena is gone.
        Run(1);
        Assert.False(InScene(stopped));
        Assert.True(InScene(flying));
    }

    [Fact]
    public void HeadPlaysMigThenWalksTwoSecondsLater()
    {
        Animator animator = null;
        Load(() =>
        {
            animator = Thing("Boss", 0, 5).AddComponent<Animator>();
            Box("Head", 0).AddComponent<Bosshead>().Bossname = "Boss";
            Box("Player", 0, 0, "Player");
        });
        // Head and player overlap at once. 100 frames reach 1.98 s, and the 101st is at 2.0 s,
        // when WalkBoss is expected.
        Run(1);
        Assert.Equal("Mig", animator.state);
        Run(99);
        Assert.Equal("Mig", animator.state);
        Run(1);
        Assert.Equal("WalkBoss", animator.state);
    }
}
