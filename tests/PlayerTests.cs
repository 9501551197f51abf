/*
 * Drives a Player from MakePlayer with held keys and with contacts against tagged boxes. It checks
 * movement, sprite flip, Animator State, jump velocity, score, sound lines, removals, reloads and
 * camera position. Rigidbody2D here only sums impulses and moves nothing, so jumps and launches
 * show up as velocity.y. Positions change only through the scripts or where a test sets them to
 * start or end a contact.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : SceneTest
{
    [Fact]
    public void WalkMovesFlipsAndSetsState()
    {
        Player player = null;
        Load(() => player = MakePlayer());
        // At speed 0.5 a frame, two frames of d reach x 1 and one of a returns to 0.5. A frame
        // with no keys is expected to set State 0.
        Run(2, "d");
        Assert.Equal(1f, player.transform.position.x);
        Assert.False(player.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(1, player.GetComponent<Animator>().integers["State"]);
        Run(1, "a");
        Assert.Equal(0.5f, player.transform.position.x);
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);
        Run(1);
        Assert.Equal(0, player.GetComponent<Animator>().integers["State"]);
    }

    [Fact]
    public void JumpOnlyFromTheGround()
    {
        Player player = null;
        // The player at (0, 0) touches both ground boxes at y −1: |0 − (−1)| = 1 ≤ 1, and the x
        // gaps of 0 and 1 are both ≤ 1.
        Load(() => { Box("Ground", 0, -1, "Ground", trigger: false); Box("Next", 1, -1, "Ground", trigger: false); player = MakePlayer(); });
        Run(1);
        // At x 1.5 it leaves Ground (gap 1.5 > 1) but stays on Next (gap 0.5), and the jump is
        // still expected to give velocity.y 4.
        player.transform.position = new Vector3(1.5f, 0, 0);
        Run(1);
        // The frame before held no keys, so GetKeyDown sees w as newly pressed.
        Run(1, "w");
        Run(1);
        Assert.Equal(4f, player.GetComponent<Rigidbody2D>().velocity.y);
        // At y 5 it leaves Next too. The second w must add nothing, so velocity.y stays 4 rather
        // than 8.
        player.transform.position = new Vector3(0, 5, 0);
        Run(1);
        Run(1, "w");
        Run(1);
        Assert.Equal(4f, player.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Fact]
    public void CoinScoresPlaysAndGoesASecondLater()
    {
        GameObject coin = null;
        Player player = null;
        Load(() =>
        {
            player = MakePlayer();
            coin = Box("Coin", 0);
            CoinScore score = coin.AddComponent<CoinScore>();
            score.count = 3;
            score.audioClip = new AudioClip { name = "ding" };
        });
        // AudioSource prints its holder's name and the clip name, and count 3 becomes the score
        // text.
        Assert.Contains("Player plays ding", Printed(() => Run(1)));
        Assert.Equal("3", player.scoreText.text);
        // Fifty frames reach 0.98 s with the coin still present. The 51st, at 1.0 s, runs its
        // delayed destroy.
        Run(49);
        Assert.True(InScene(coin));
        Run(1);
        Assert.False(InScene(coin));
    }

    [Fact]
    public void BonusAddsFiveAndGoes()
    {
        GameObject bonus = null;
        Player player = null;
        Load(() => { player = MakePlayer(); bonus = Box("Bonus", 0, 0, "BonusB"); });
        Run(1);
        Assert.Equal(5, player.score);
        Assert.Equal("5", player.scoreText.text);
        Assert.False(InScene(bonus));
    }

    [Fact]
    public void DiedReloadsTheScene()
    {
        int builds = 0;
        Load(() => { builds++; MakePlayer(); Box("Pit", 0, 0, "Died"); });
        // The first frame builds, and the Died contact asks for a reload. LoadScene defers that to
        // the start of the second frame, hence two builds.
        Run(2);
        Assert.Equal(2, builds);
    }

    [Fact]
    public void KillRemovesItsEnemy()
    {
        GameObject enemy = null;
        Load(() =>
        {
            MakePlayer();
            enemy = Thing("Enemy", 0, 1);
            Box("Kill", 0, 0, "Kill").transform.parent = enemy.transform;
        });
        // Destroy removes its target and everything under it, so the Kill child goes with the
        // enemy.
        Run(1);
        Assert.False(InScene(enemy));
        Assert.Null(GameObject.Find("Kill"));
    }

    [Fact]
    public void BossGoesWhenHealthReachesZero()
    {
        GameObject boss = null;
        Player player = null;
        Load(() =>
        {
            player = MakePlayer();
            player.health = 2;
            boss = Thing("Boss", 0, 3);
            Box("Hit", 0, 0, "Boss").transform.parent = boss.transform;
        });
        // Hit is a trigger, so health drops only when touching begins: 2 → 1 on the first frame.
        // Moving away clears the contact, and coming back starts a new one, which is expected to
        // reach 0 and remove the boss.
        Run(1);
        Assert.Equal(1, player.health);
        Assert.True(InScene(boss));
        player.transform.position = new Vector3(5, 0, 0);
        Run(1);
        player.transform.position = new Vector3(0, 0, 0);
        Run(1);
        Assert.False(InScene(boss));
    }

    private static MainCamera MakeCamera(Player player)
    {
        MainCamera camera = new GameObject("Main Camera").AddComponent<MainCamera>();
        camera.transform.position = new Vector3(0, 1, -10);
        camera.trackingObject = player.transform;
        return camera;
    }

    [Fact]
    public void RoketLaunchesAndSetsTheCameraFollowingY()
    {
        Player player = null;
        MainCamera camera = null;
        Load(() => { player = MakePlayer(); camera = MakeCamera(player); Box("Roket", 0, 0, "Roket"); });
        Run(1);
        // The launch is expected to give velocity.y 8. Afterwards the camera is expected to follow
        // both x and y.
        Assert.Equal(8f, player.GetComponent<Rigidbody2D>().velocity.y);
        player.transform.position = new Vector3(3, 4, 0);
        Run(1);
        Assert.Equal(new Vector3(3, 4, -10), camera.transform.position);
    }

    [Fact]
    public void CameraFollowsOnlyXBeforeTheSignal()
    {
        MainCamera camera = null;
        Load(() => camera = MakeCamera(MakePlayer(0, 3)));
        // Four frames of d at 0.5 reach x 2, while the camera keeps y 1 although the player is at
        // y 3.
        Run(4, "d");
        Assert.Equal(new Vector3(2, 1, -10), camera.transform.position);
    }

    [Fact]
    public void PipeMovesThePlayer()
    {
        Player player = null;
        Load(() => { player = MakePlayer(); Box("Pipe", 0, 0, "Pipe"); });
        Run(1);
        Assert.Equal(new Vector3(204, 50, 0), player.transform.position);
    }
}
