/*
 * Checks the movers Coins, Clouds, Enemy, Move, Move1 and Platform one per scene, with no
 * colliders, so only each one's own updates act. Move, Move1 and Platform use x_speed 50, so a
 * frame's step of 50 × 0.02 is one whole unit. The tests check where each object turns, whether
 * its x scale flips, and that one set outside its range comes back.
 */
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void CoinBobsUpThenDown()
    {
        Coins coin = null;
        // At a step of 0.5 a frame, 100 frames up reach y 50 and flag 0. The next 101 go down to
        // 50 − 50.5 = −0.5 with flag 1.
        Load(() => { coin = Thing("Coin", 0).AddComponent<Coins>(); coin.speed = 0.5f; coin.flag = 1; });
        Run(100);
        Assert.Equal(50f, coin.transform.position.y);
        Assert.Equal(0, coin.flag);
        Run(101);
        Assert.Equal(-0.5f, coin.transform.position.y);
        Assert.Equal(1, coin.flag);
    }

    [Fact]
    public void CloudsTurnAtTheirBounds()
    {
        Clouds cloud = null;
        Load(() => { cloud = Thing("Cloud", 53.5f).AddComponent<Clouds>(); cloud.speed = 50; });
        // From 53.5, one frame moves right to 54.5. The next 68 go left to −13.5, and one more
        // goes right to −12.5.
        Run(1);
        Assert.Equal(54.5f, cloud.transform.position.x, 3);
        Run(68);
        Assert.Equal(-13.5f, cloud.transform.position.x, 3);
        Run(1);
        Assert.Equal(-12.5f, cloud.transform.position.x, 3);
    }

    [Fact]
    public void EnemyPatrolsWaypointsAndWraps()
    {
        Enemy enemy = null;
        Load(() =>
        {
            enemy = Thing("Enemy", 0).AddComponent<Enemy>();
            enemy.speed = 1;
            enemy.positions = new[] { new Vector3(2, 0, 0), new Vector3(2, 2, 0) };
        });
        // Four frames cover 2 units to the first waypoint and 2 to the second, one unit a frame.
        // The fifth heads back toward the first, wrapping round the list.
        Run(4);
        Assert.Equal(new Vector3(2, 2, 0), enemy.transform.position);
        Run(1);
        Assert.Equal(new Vector3(2, 1, 0), enemy.transform.position);
    }

    [Fact]
    public void MoveTurnsAndFlipsAtWorldBounds()
    {
        Move walker = null;
        Load(() =>
        {
            walker = Thing("Walker", 0).AddComponent<Move>();
            walker.x_end = 2;
            walker.x_speed = 50;
            walker.y_begin = -1;
            walker.y_end = 1;
        });
        // From x_begin 0 at 1 unit a frame: two frames reach x_end 2 at scale 1, and two more
        // return to 0 at scale −1. Moved to 5, outside the range, it ends at 4 after three frames.
        Run(2);
        Assert.Equal(2f, walker.transform.position.x, 3);
        Assert.Equal(1f, walker.transform.localScale.x);
        Run(2);
        Assert.Equal(0f, walker.transform.position.x, 3);
        Assert.Equal(-1f, walker.transform.localScale.x);
        walker.transform.position = new Vector3(5, 0, 0);
        Run(3);
        Assert.Equal(4f, walker.transform.position.x, 3);
    }

    [Fact]
    public void Move1TurnsFromItsStartAndFlipsOnlyWhenDontRotate()
    {
        Move1 flipping = null, steady = null;
        Load(() =>
        {
            flipping = Thing("Flipping", 10).AddComponent<Move1>();
            steady = Thing("Steady", 10, 5).AddComponent<Move1>();
            steady.DontRotate = false;
            foreach (Move1 walker in new[] { flipping, steady })
            {
                walker.x_distance = 2;
                walker.x_speed = 50;
            }
        });
        // Both start at 10 with distance 2. After two frames the one with DontRotate false is at
        // scale −1 and the other at 1; two more bring the other back to 10 at scale −1.
        Run(2);
        Assert.Equal(12f, flipping.transform.position.x, 3);
        Assert.Equal(1f, flipping.transform.localScale.x);
        Assert.Equal(-1f, steady.transform.localScale.x);
        Run(2);
        Assert.Equal(10f, flipping.transform.position.x, 3);
        Assert.Equal(-1f, flipping.transform.localScale.x);
        // Setting x_distanceNow to 5 is expected to carry it to 14 within three frames.
        flipping.x_distanceNow = 5;
        Run(3);
        Assert.Equal(14f, flipping.transform.position.x, 3);
    }

    [Fact]
    public void PlatformTurnsWithoutFlipping()
    {
        Platform platform = null;
        Load(() =>
        {
            platform = Thing("Platform", 0).AddComponent<Platform>();
            platform.x_end = 2;
            platform.x_speed = 50;
            platform.y_begin = -1;
            platform.y_end = 1;
        });
        // At 1 unit a frame it goes 0 → 1 → 2, then back to 1, with scale 1 throughout. Moved to
        // 5, it is back at 2 after three frames.
        Run(3);
        Assert.Equal(1f, platform.transform.position.x, 3);
        Assert.Equal(1f, platform.transform.localScale.x);
        platform.transform.position = new Vector3(5, 0, 0);
        Run(3);
        Assert.Equal(2f, platform.transform.position.x, 3);
    }
}
