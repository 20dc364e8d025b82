/*
 * Tests of the enemies in scene 1. Each test loads the scene through Play, which resets
 * EnemyManager's round and alive count, then places an enemy, steps frames and checks the enemy's
 * Animator state, its NavMeshAgent settings, the player's energy slider and the static counters.
 * Enemy<T> picks the first component of that type and moves it, so each test acts on one chosen
 * enemy while the rest of the scene keeps running.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemyTests
{
    static Transform Player => Scenes.Player.transform;
    static float Energy => Play.Energy.healthSlider.value;

    /// <summary>
    /// Takes the first match that Play.All returns and teleports it, so the result depends on the
    /// order in which that call lists components.
    /// </summary>
    static T Enemy<T>(Vector3 at) where T : Component
    {
        T enemy = Play.All<T>()[0];
        enemy.transform.position = at;
        return enemy;
    }

    [Fact]
    public void ChaserSleepsOutsideDetectionDistanceThenWakesFollowsAndKeepsOn()
    {
        Play.Load(1);
        // The z values 12.1 and then 11.9 straddle the detection distance, so the enemy must stay
        // put at the first and wake at the second.
        EnemyChase chaser = Enemy<EnemyChase>(new Vector3(0, 0, 12.1f));
        Play.Frames(5);
        Assert.Equal("Idle", chaser.GetComponent<Animator>().state);
        Assert.Equal(12.1f, chaser.transform.position.z, 3);
        chaser.transform.position = new Vector3(0, 0, 11.9f);
        Play.Frames(10);
        Assert.Equal("Chase", chaser.GetComponent<Animator>().state);
        float z = chaser.transform.position.z;
        Assert.True(z < 11.9f);
        Player.position = new Vector3(0, 0, -30);
        Play.Frames(10);
        // Once awake, the enemy keeps following the player even after the player has been moved 30
        // units behind it.
        Assert.Equal(Player.position, chaser.GetComponent<NavMeshAgent>().destination);
        Assert.True(chaser.transform.position.z < z);
    }

    [Fact]
    public void DasherWakesDashesBeyondThePlayerAndSlowsWhenThePlayerIsFar()
    {
        Play.Load(1);
        NavMeshAgent agent = Enemy<EnemyBallLaunch>(new Vector3(0, 0, 15)).GetComponent<NavMeshAgent>();
        Play.Frames(4);
        // While dashing, the agent's speed is 8 × 15 = 120 and it ignores obstacles. The target
        // (0, 0, -10) lies on the far side of the player from the enemy's start at z 15.
        Assert.Equal(8 * 15, agent.speed);
        Assert.Equal(ObstacleAvoidanceType.NoObstacleAvoidance, agent.obstacleAvoidanceType);
        Assert.Equal(new Vector3(0, 0, -10), agent.destination);
        Player.position = new Vector3(0, 0, -40);
        Play.Frames(1);
        Assert.Equal(8 * 15, agent.speed);
        Play.Frames(150);
        Assert.InRange(agent.transform.position.z, -11, -10);
        // Once the dash ends with the player far away, the speed drops to 8 / 15 ≈ 0.533 and
        // obstacle avoidance comes back.
        Assert.Equal(8 / 15.0f, agent.speed, 3);
        Assert.Equal(ObstacleAvoidanceType.GoodQualityObstacleAvoidance, agent.obstacleAvoidanceType);
        Assert.Equal(Player.position, agent.destination);
    }

    [Fact]
    public void AttackerHurtsThePlayerEachIntervalAndItsEffectsLinkItToTheBallUntilItIsGone()
    {
        Play.Load(1);
        EnemyAttack attacker = Enemy<EnemyAttack>(Vector3.zero);
        Play.Frames(30);
        // After 30 frames, one hit of 10 has lowered the energy from 100 to 90.
        Assert.Equal(90, Energy, 3);
        Assert.True(Scenes.Player.GetComponent<AudioSource>().isPlaying);
        EnemyAttackParticles effect = Play.All<EnemyAttackParticles>().Single();
        Assert.Equal(attacker.transform.position, effect.target.transform.position);
        Assert.Equal(Scenes.Player.ball.transform.position + new Vector3(0, 7, 0), effect.transform.position);
        // The second hit comes within the next 26 frames, giving 80, and each hit adds one more
        // effect.
        Play.Frames(26);
        Assert.Equal(80, Energy, 3);
        Assert.Equal(2, Play.All<EnemyAttackParticles>().Length);
        attacker.GetComponent<Destroy>().DestroyMe();
        Play.Frames(2);
        // Two frames after the attacker goes, its effects have gone too.
        Assert.Empty(Play.All<EnemyAttackParticles>());
    }

    [Fact]
    public void BomberHitsOnceDeactivatesAndIsBackAndCountedAtTheNextRound()
    {
        Play.Load(1);
        // The bomber is the only attacker whose timer between attacks is 0.
        EnemyAttack bomber = Play.All<EnemyAttack>().Single(a => a.TimerBetweenAtck == 0);
        bomber.transform.position = Vector3.zero;
        Play.Frames(5);
        Assert.Equal(90, Energy, 3);
        Assert.Equal("Disabled", bomber.GetComponent<Animator>().state);
        Assert.True(bomber.GetComponent<Animator>().GetBool("Disabled"));
        Behaviour[] parts = { bomber, bomber.GetComponent<EnemyChase>(), bomber.GetComponent<EnemyHealth>(), bomber.GetComponent<NavMeshAgent>() };
        Assert.DoesNotContain(parts, p => p.enabled);
        Assert.False(bomber.GetComponent<CapsuleCollider>().enabled);
        // Deactivating the bomber drops the alive count from 4 to 3 and parks the bomber in
        // DeactivatedEnemies.
        Assert.Contains(bomber.gameObject, EnemyManager.DeactivatedEnemies);
        Assert.Equal(3, EnemyManager.AliveEnemies);

        Player.position = new Vector3(0, 0, -30);
        // A zero alive count makes the manager start the next round on the next frame, which
        // brings the bomber back and empties the list.
        EnemyManager.AliveEnemies = 0;
        Play.Frames(1);
        Assert.All(parts, p => Assert.True(p.enabled));
        Assert.True(bomber.GetComponent<CapsuleCollider>().enabled);
        Assert.Empty(EnemyManager.DeactivatedEnemies);
        Assert.Equal(3 + 1 + 1 + 1, EnemyManager.AliveEnemies);
    }

    [Fact]
    public void BulletsAndFlamesHurtAndAtZeroTheEnemyBurstsIntoCubesIsRemovedAndCountsOnce()
    {
        Play.Load(1);
        EnemyHealth enemy = Enemy<EnemyHealth>(new Vector3(0, 0, 4));
        // One frame of Fire1 followed by 8 frames of bullet travel leaves the enemy at health 2.
        Play.Frames(1, ("Fire1", 1));
        Play.Frames(8);
        Assert.Equal(2, enemy.Health, 3);
        Play.Frames(30, ("Fire2", 1));
        Assert.False(enemy);
        Assert.Equal(3, EnemyManager.AliveEnemies);
        Assert.Equal(1, ScoreManager.Enemy1Score);
        // Dying spawns 8 physics cubes, counts one kill and drops the alive count from 4 to 3. The
        // cubes are gone within 150 frames.
        Assert.Equal(8, Play.All<Rigidbody>().Count(r => r.name == "Cube(Clone)"));
        Assert.Equal("Killed: 1", Play.Energy.score.Enemy1Text.text);
        Play.Frames(150);
        Assert.DoesNotContain(Play.All<Rigidbody>(), r => r.name == "Cube(Clone)");
    }

    [Fact]
    public void RoundsStartWhenNoneIsAliveAddEnemiesOnTheirRoundsAndRaiseStatsEveryFifth()
    {
        Play.Load(1);
        EnemyHealth[] enemies = Play.All<EnemyHealth>();
        Assert.Equal(new[] { "Enemy1(Clone)", "Enemy1(Clone)", "Enemy2(Clone)", "Enemy3(Clone)" }, enemies.Select(e => e.name));
        // Round 1 puts two Enemy1, one Enemy2 and one Enemy3 within 3.5 units of (0, 0, 24).
        Assert.All(enemies, e => Assert.InRange((e.transform.position - new Vector3(0, 0, 24)).magnitude, 0, 3.5f));
        Assert.Equal(4, EnemyManager.AliveEnemies);

        // Round 4 with nobody alive makes the next frame start round 5, the first one that raises
        // the stats.
        EnemyManager.Round = 4;
        EnemyManager.AliveEnemies = 0;
        Play.Frames(1);
        // This relies on All listing enemies in creation order, so everything after the first
        // round's four belongs to round 5.
        EnemyAttack[] fifth = Play.All<EnemyAttack>().Skip(4).ToArray();
        Assert.Equal(4, fifth.Length);
        Assert.All(fifth, e => Assert.Equal(12, e.Damage, 3));
        Assert.All(fifth, e => Assert.Equal(3.6f, e.GetComponent<EnemyHealth>().Health, 3));

        // Round 6 spawns 6 enemies: 3 Enemy1, 2 Enemy2 and 1 Enemy3.
        EnemyManager.AliveEnemies = 0;
        Play.Frames(1);
        Assert.Equal(6, EnemyManager.Round);
        Assert.Equal(6, EnemyManager.AliveEnemies);
        Assert.Equal(new[] { 3, 2, 1 }, new[] { "Enemy1(Clone)", "Enemy2(Clone)", "Enemy3(Clone)" }.Select(n => Play.All<EnemyHealth>().Skip(8).Count(e => e.name == n)));
    }
}
