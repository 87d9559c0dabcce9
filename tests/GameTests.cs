/*
 * Runs each game rule on a fresh copy of the example scene. xUnit makes a new GameTests for every
 * test, and its constructor calls Program.Build, which empties the static scene and sets the clock
 * to 0. Tests then drive frames through Program.Play and read positions and counts straight from
 * Engine.Scene. Because the scene, clock and input are static, parallel tests would mix their
 * frames, so the assembly attribute below runs them one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the game does, each on the example's scene, played through its input lines.
public class GameTests
{
    readonly GameObject joe;
    readonly PlayerScript player;

    public GameTests()
    {
        Program.Build();
        joe = GameObject.Find("EskimoJoe");
        player = joe.GetComponent<PlayerScript>();
    }

    /// <summary>
    /// Counts active objects by exact name. Instantiate keeps the original's name, so spawned mites
    /// count as "waterMite" while the inactive template does not.
    /// </summary>
    static int Count(string name) => Engine.Scene.Count(g => g.activeSelf && g.name == name);

    /// <summary>
    /// Checks x and z to 2 decimal places; height is not compared.
    /// </summary>
    static void At(GameObject body, float x, float z)
    {
        Assert.Equal(x, body.transform.position.x, 2);
        Assert.Equal(z, body.transform.position.z, 2);
    }

    // A mite from the boss's prefab, as the spawner makes it; the boss spawns no more.
    static Enemy_AI_basic Mite(float z)
    {
        EnemyManager spawner = GameObject.Find("waterMiteBoss").GetComponent<EnemyManager>();
        spawner.maxEnemies = 0;
        // The copy starts active at (0, 0, z) on the player's line, and its Start runs in the next
        // step.
        return Object.Instantiate(spawner.waterMite, new Vector3(0, 0, z), Quaternion.identity).GetComponent<Enemy_AI_basic>();
    }

    [Fact]
    public void WalkMovesThePlayerAndTheCameraAndBoundaryFollow()
    {
        // 50 frames are 1 s, so the expected (20, -20) is 1 s at the playerSpeed of 20 set in
        // Build, on each axis.
        Program.Play("Horizontal=1 Vertical=-1 50");
        At(joe, 20, -20);
        At(GameObject.Find("Main Camera"), 20, -20);
        Assert.Equal(50f, GameObject.Find("Main Camera").transform.position.y);
        At(GameObject.Find("Boundary"), 20, -20);
    }

    [Fact]
    public void DashPushesThePlayerForDashLengthThenCoolsDown()
    {
        // Space held for 59 frames over two lines is expected to leave the player at the origin. A
        // fresh press with W then starts a dash, expected to end 32 units on after 10 more frames,
        // and D is then ignored while cooling down.
        Program.Play("Space W 49");
        Program.Play("Space 10");
        At(joe, 0, 0);
        Program.Play("Space W");
        Assert.True(player.isDashing);
        Program.Play("10");
        At(joe, 0, 32);
        Assert.False(player.isDashing);
        Program.Play("Space D 10");
        At(joe, 0, 32);
    }

    [Fact]
    public void FireSendsOneBulletPerFireRateAlongTheFacingForMaxAirTime()
    {
        // After 0.9 s of firing, exactly one bullet is expected, at x=80; ten more frames with the
        // axis at 0.5 are expected to leave none.
        Program.Play("Zfire=1 45");
        GameObject bullet = Engine.Scene.Single(g => g.activeSelf && g.name == "Bullet");
        At(bullet, 80, 0);
        Program.Play("Zfire=0.5 10");
        Assert.Equal(0, Count("Bullet"));
    }

    [Fact]
    public void BulletsDieOnAWallAndOnLeavingTheBoundaryOrTheArena()
    {
        // Three cases, each given time to clear: 37 frames of Zfire=-1, a dash with Xfire=-1, and
        // firing with the player moved to x=100, 50 units inside the Arena's radius of 150 about
        // the origin.
        Program.Play("Zfire=-1 25");
        Program.Play("12");
        Assert.Equal(0, Count("Bullet"));
        Program.Play("20");
        Program.Play("Space W Xfire=-1");
        Program.Play("20");
        Assert.Equal(0, Count("Bullet"));
        joe.transform.position = new Vector3(100, 0, 0);
        Program.Play("Zfire=1 10");
        Program.Play("16");
        Assert.Equal(0, Count("Bullet"));
    }

    [Fact]
    public void MitesChaseSlowWithEachHitFreezeAndThaw()
    {
        // 10 frames are expected to move the mite from z=30 to 28.2, a distance of 1.8 units.
        Enemy_AI_basic mite = Mite(30);
        Program.Play("10");
        At(mite.gameObject, 0, 28.2f);
        Program.Play("Xfire=1 24");
        Assert.Equal(2, mite.damageTicks);
        Assert.Equal(0, Count("Bullet"));
        float z = mite.transform.position.z;
        Program.Play("10");
        // After two hits, 10 frames are expected to move it 1 unit, half the 2 units its speed of
        // 10 covers in 0.2 s.
        At(mite.gameObject, 0, z - 1);
        Program.Play("Xfire=1 130");
        Program.Play("10");
        Assert.True(mite.isFrozen);
        // Frozen is expected to show as a blue channel of 0.5 in _Color.
        Assert.Equal(0.5f, mite.GetComponent<MeshRenderer>().material.colors["_Color"].b);
        z = mite.transform.position.z;
        // 250 frames, 5 s, are expected to thaw it, bring the count to 6 and move it to a lower z
        // again.
        Program.Play("250");
        Assert.False(mite.isFrozen);
        Assert.Equal(6, mite.damageTicks);
        Assert.True(mite.transform.position.z < z);
    }

    [Fact]
    public void OnlyADashingPlayerShattersAFrozenMite()
    {
        Enemy_AI_basic mite = Mite(20);
        // Set straight to 7 rather than earned by bullets.
        mite.damageTicks = 7;
        Program.Play("Vertical=1 60");
        Assert.True(mite.gameObject.activeSelf);
        // Walking into the frozen mite is expected to cost no health and leave it standing; a dash
        // back with S is expected to remove it.
        Assert.Equal(3, player.playerHealth);
        Program.Play("Space S 10");
        Assert.False(mite.gameObject.activeSelf);
    }

    [Fact]
    public void TouchingAMiteCostsHealthUntilThePlayerDies()
    {
        Mite(2);
        // At z=2 the mite's radius of 2 plus the player's 1.5 overlap from the first frame. Health
        // is expected to fall to 2 within 26 frames, to 1 within 51, and the player to be dead
        // within 76.
        Program.Play("26");
        Assert.Equal(2, player.playerHealth);
        Program.Play("25");
        Assert.Equal(1, player.playerHealth);
        Assert.Equal(1f, player.healthSlider.value);
        Program.Play("25");
        Assert.False(joe.activeSelf);
        Assert.Equal(0f, player.healthSlider.value);
    }

    [Fact]
    public void TheBossSpawnsUpToItsMaximumAndStopsAndSpeedsUpWhenThePlayerIsNear()
    {
        // 110 frames, 2.2 s, at a spawnRate of 1 are expected to give 2 mites.
        Program.Play("110");
        Assert.Equal(2, Count("waterMite"));
        // At z=65 the player is 15 units from the boss, inside its bossAttackDistance of 20. 10
        // frames are expected to move the boss 9 units to z=71, and no more mites are expected in
        // the next 100.
        joe.transform.position = new Vector3(0, 0, 65);
        Program.Play("10");
        At(GameObject.Find("waterMiteBoss"), 0, 71);
        Program.Play("100");
        Assert.Equal(2, Count("waterMite"));
        // A new scene left alone for 5 s is expected to reach maxEnemies, 3.
        Program.Build();
        Program.Play("250");
        Assert.Equal(3, Count("waterMite"));
    }

    [Fact]
    public void GameScriptReportsThePlayersAndTheBossesHealth()
    {
        Program.Play("Xfire=1 48");
        GameScript game = GameObject.Find("Game").GetComponent<GameScript>();
        Assert.Equal(3f, game.playerHealth);
        Assert.Equal(5f, game.bossHealth);
    }
}
