/*
 * Each test builds a fresh Game, types commands through Play and checks enemy health, counts of
 * spawned scripts or the report text. The engine's scene is static, so tests are not run in
 * parallel. Expected numbers come from the level stats set in Game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/JOBS.md, typed into the example's scene.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Play ignores the text each Run returns; tests call Run directly when they need the report.
    /// </summary>
    public static Game Play(params string[] lines)
    {
        var game = new Game();
        foreach (string line in lines) game.Run(line);
        return game;
    }

    public static T[] InScene<T>() where T : Component => Object.FindObjectsOfType<T>();

    [Fact]
    public void DaggerFliesAtTheCursorAndHitsOnce()
    {
        var game = Play("mouse 5 0", "enemy 3 0 100", "tool Dagger 1", "wait 0.5");
        // The level 1 dagger deals 5, so health falls from 100 to 95.
        Assert.Equal(95, game.Enemies[0].health);
        Assert.Empty(InScene<DaggerScript>());
    }

    [Fact]
    public void DroneMovesOntoAnEnemyAndAttacks()
    {
        var game = Play("enemy 4 0 100", "tool Drone 1", "wait 2");
        var drone = InScene<Drone_script>().Single();
        Assert.Equal(4, drone.transform.position.x, 2);
        Assert.True(drone.animator.GetBool("Attack"));
        // Level 1 damage is 3, so the range allows between one and four hits.
        Assert.InRange(game.Enemies[0].health, 88, 97);
    }

    [Fact]
    public void FireBallCirclesAndHitsEveryEnemyItTouches()
    {
        var game = Play("enemy 0 1.2 100", "enemy -1.6 0 100", "tool Fire Ball 1", "wait 1.9");
        // Each enemy takes one level 1 hit of 4.
        Assert.Equal(new float[] { 96, 96 }, game.Enemies.Select(e => e.health));
        Assert.Single(InScene<Fire_Ball_Script>());
    }

    [Fact]
    public void MissilesCurveOntoAnEnemyAfterTheFirstWait()
    {
        var game = Play("enemy 5 0 100", "tool Missiles 1", "wait 0.9");
        Assert.Empty(InScene<Missiles>());
        game.Run("wait 0.2");
        var missile = InScene<Missiles>().Single();
        game.Run("wait 1.4");
        // A level 1 missile hit deals 10.
        Assert.Equal(90, game.Enemies[0].health);
        Assert.True(missile == null);
    }

    [Fact]
    public void PoisonCloudDamagesAtOnceThenEveryHalfSecond()
    {
        var game = Play("enemy 50 50 100", "tool Poison 1", "wait 0.1");
        // The enemy starts at (50, 50), clear of the cloud, and is moved onto it.
        game.Enemies[0].transform.position = InScene<Poison_script>().Single().transform.position;
        game.Run("wait 0.52");
        // 96 is two hits of 2: one on entry and one half a second later.
        Assert.Equal(96, game.Enemies[0].health);
    }

    [Fact]
    public void JetpackFliesThenCoolsDown()
    {
        var game = Play("tool Jetpack 1", "press E");
        var animator = GameObject.Find("Player").GetComponent<Animator>();
        Assert.Contains("flying True jetpack On", game.Run("wait 0.1"));
        Assert.True(animator.GetBool("Flying"));
        game.Run("release E");
        Assert.Contains("flying False jetpack Cooldown", game.Run("wait 1"));
        Assert.False(animator.GetBool("Flying"));
        Assert.Contains("jetpack Off", game.Run("wait 2"));
    }

    [Fact]
    public void RaisingALevelChangesTheStats()
    {
        var game = Play("mouse 5 0", "enemy 3 0 100", "tool Dagger 1", "tool Sword 2", "wait 0.5");
        Assert.Equal(95, game.Enemies[0].health);
        // "Sword" is listed with a level, but no object answers to it.
        Assert.Null(GameObject.Find("Sword tool"));
        game.Run("tool Dagger 2");
        game.Run("wait 1");
        // At level 2 the dagger deals 10 and spawns 3, so 95 less three hits gives 65.
        Assert.Equal(65, game.Enemies[0].health);
    }
}
