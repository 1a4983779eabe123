/*
 * Checks timing and edge rules in the same typed scene: lifespans, spawn counts read at level 2,
 * routines stopping, new targets, and cooldowns. Health drops are multiples of the level 1 damage
 * in Game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, typed into the example's scene.
/// </summary>
public class RuleTests
{
    [Fact]
    public void DaggerThatTouchesNothingIsGoneAfterItsLifeSpan()
    {
        // With no enemy placed, the dagger touches nothing.
        var game = JobTests.Play("mouse 0 5", "tool Dagger 1", "wait 0.1");
        var dagger = JobTests.InScene<DaggerScript>().Single();
        game.Run("wait 1.9");
        // At t=2.00 the 2 s life span has not yet removed it.
        Assert.False(dagger == null);
        game.Run("wait 0.04");
        Assert.True(dagger == null);
    }

    [Fact]
    public void SpawnerReadsItsLevelBeforeTheFirstBurst()
    {
        JobTests.Play("tool Dagger 2", "wait 0.02");
        // Level 2 spawns 3 daggers, seen after one 0.02 s frame.
        Assert.Equal(3, JobTests.InScene<DaggerScript>().Length);
    }

    [Fact]
    public void DroneHitsEveryCooldownAndLeavingStopsItsRoutine()
    {
        var game = JobTests.Play("enemy 4 0 100", "tool Drone 1", "wait 1.5");
        var enemy = game.Enemies[0];
        float health = enemy.health;
        game.Run("wait 1");
        // The drop of 6 is two hits of 3, one per 0.5 s cooldown.
        Assert.Equal(health - 6, enemy.health);
        enemy.transform.position = new Vector3(4, 4);
        game.Run("wait 1");
        Assert.Equal(health - 12, enemy.health);
    }

    [Fact]
    public void DroneTakesANewTargetWhenItsTargetIsGone()
    {
        // Each enemy has 3 health, so one drone hit kills it.
        var game = JobTests.Play("enemy 4 0 3", "enemy 4 3 3", "tool Drone 1", "wait 2.9");
        Assert.All(game.Enemies, e => Assert.True(e == null));
    }

    [Fact]
    public void MissileIsGoneWhenAnotherHitKillsItsTarget()
    {
        // The enemy's 5 health equals one dagger hit, and the mouse aims at it.
        var game = JobTests.Play("mouse 5 0", "enemy 5 0 5", "tool Missiles 1", "wait 1.1");
        var missile = JobTests.InScene<Missiles>().Single();
        game.Run("tool Dagger 1");
        game.Run("wait 0.7");
        Assert.True(game.Enemies[0] == null);
        Assert.True(missile == null);
    }

    [Fact]
    public void MissileFliesOnFromWhereItIsToANewTarget()
    {
        var game = JobTests.Play("enemy 5 0 100", "tool Missiles 1", "wait 1.6");
        var missile = JobTests.InScene<Missiles>().Single();
        Vector3 at = missile.transform.position;
        // Destroy only marks the object; it leaves the scene at the end of the next frame.
        Object.Destroy(game.Enemies[0].gameObject);
        game.Run("enemy 0 -5 100");
        game.Run("wait 0.1");
        Assert.InRange((missile.transform.position - at).magnitude, 0, 0.5f);
    }

    [Fact]
    public void FireBallGrowsAndIsGoneAfterFiveSeconds()
    {
        var game = JobTests.Play("tool Fire Ball 1", "wait 0.1");
        var fireBall = JobTests.InScene<Fire_Ball_Script>().Single();
        game.Run("wait 4.8");
        Assert.Equal(1.98f, fireBall.transform.localScale.x, 3);
        game.Run("wait 0.2");
        Assert.True(fireBall == null);
    }

    [Fact]
    public void PoisonDoesNotStackOnReentryAndIsGoneAtScaleZero()
    {
        var game = JobTests.Play("enemy 50 50 100", "tool Poison 1", "wait 0.1");
        var cloud = JobTests.InScene<Poison_script>().Single();
        var enemy = game.Enemies[0];
        enemy.transform.position = cloud.transform.position;
        game.Run("wait 0.1");
        enemy.transform.position = new Vector3(50, 50);
        game.Run("wait 0.1");
        enemy.transform.position = cloud.transform.position;
        game.Run("wait 0.52");
        // 94 is three hits of 2; re-entering adds no extra hit.
        Assert.Equal(94, enemy.health);
        game.Run("wait 1.3");
        Assert.True(cloud == null);
    }

    [Fact]
    public void JetpackIgnoresEDuringCooldownAndFliesAgainAfterIt()
    {
        var game = JobTests.Play("tool Jetpack 1", "press E");
        // At level 1 the flight lasts 1 s and the cooldown 3 s, so E is ignored at t=2.
        Assert.Contains("flying False jetpack Cooldown", game.Run("wait 2"));
        Assert.Contains("flying True jetpack On", game.Run("wait 1.1"));
    }
}
