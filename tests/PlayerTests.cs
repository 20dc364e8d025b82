/*
 * Tests of the player in scene 1. Each test loads the scene through Play, holds named inputs for a
 * number of frames and then checks positions, animator flags, bullets, flames, energy and the
 * score screen. Energy is read from the health slider. Bullets are found by their tag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    static PlayerController Player => Scenes.Player;
    static float Energy => Play.Energy.healthSlider.value;
    static GameObject[] Bullets => GameObject.FindGameObjectsWithTag("Bullet");

    [Fact]
    public void WalkMovesAtSpeedOnTheFloorTurnsTheBodyAndStopsOnRelease()
    {
        Play.Load(1);
        Play.Frames(10, ("Horizontal", 1));
        Vector3 at = Player.transform.position;
        // Ten frames moving right give x = 1.2, which is 0.12 units per frame.
        Assert.Equal(1.2f, at.x, 3);
        Assert.Equal(0, at.y, 3);
        Assert.Equal(1, Player.transform.forward.x, 3);
        Assert.True(Player.torso.GetBool("Walking") && Player.legs.GetBool("Walking") && Player.ball.GetBool("Walking"));
        Play.Frames(5);
        Assert.Equal(at.x, Player.transform.position.x, 3);
        Assert.False(Player.legs.GetBool("Walking"));
        Player.transform.position = new Vector3(0, 5, 0);
        Play.Frames(10, ("OrientationX", 1));
        // Starting at y = 5, the player falls 0.008 × n on frame n, so after 10 frames y = 5 −
        // 0.008 × 55 = 4.56. OrientationX only turns the player; it does not move it.
        Assert.Equal(new Vector3(0, 5 - 0.008f * (1 + 2 + 3 + 4 + 5 + 6 + 7 + 8 + 9 + 10), 0), Player.transform.position);
    }

    [Fact]
    public void MouseOverTheFloorTurnsTheTorsoAndTheStickWinsWhenOffCentre()
    {
        Play.Load(1);
        // Play.Load put the mouse at the screen centre, so moving it right of centre aims the
        // torso along +x.
        Input.mousePosition = new Vector3(550, 300, 0);
        Play.Frames(1);
        Assert.Equal(1, Player.torso.transform.forward.x, 3);
        Play.Frames(1, ("OrientationX", -1));
        Assert.Equal(-1, Player.torso.transform.forward.x, 3);
        Play.Frames(1, ("OrientationY", -1));
        // An OrientationY of −1 aims the torso along +z, so that stick axis points opposite to the
        // z direction.
        Assert.Equal(1, Player.torso.transform.forward.z, 3);
    }

    [Fact]
    public void GunFiresFromBothGunsInTurnAlongTheTorsoForEnergyAndNotWithoutIt()
    {
        Play.Load(1);
        Play.Frames(7, ("Fire1", 1));
        // Two shots in 7 frames, one from each gun at x ±0.3, each moving at 20 along +z and
        // costing 1 energy.
        Assert.Equal(new[] { 0.3f, -0.3f }, Bullets.Select(b => (float)System.Math.Round(b.transform.position.x, 3)));
        Assert.Equal(20, Bullets[0].GetComponent<Rigidbody>().velocity.z, 3);
        Assert.Equal(98, Energy, 3);
        Assert.True(Play.Shooting.shoot.isPlaying);
        Play.Energy.ShootingCost = 1000;
        // Once the cost is above the current energy, holding ShootGun fires nothing and the energy
        // stays at 98.
        Play.Frames(10, ("ShootGun", 1));
        Assert.Equal(2, Bullets.Length);
        Assert.Equal(98, Energy, 3);
    }

    [Fact]
    public void FlamesBurnEnergyEachFrameAndGoOffOnReleaseOrWhenEnergyIsShort()
    {
        Play.Load(1);
        PlayerShooting shooting = Play.Shooting;
        Play.Frames(10, ("Fire2", 1));
        Assert.True(shooting.Flame1.activeSelf && shooting.Flame2.activeSelf && shooting.Flame.isPlaying);
        // Ten frames of flames take 3 energy.
        Assert.Equal(97, Energy, 3);
        Play.Frames(1);
        Assert.False(shooting.Flame1.activeSelf || shooting.Flame2.activeSelf || shooting.Flame.isPlaying);
        Play.Frames(1, ("ShootFlame", 1));
        Assert.True(shooting.Flame1.activeSelf);
        Play.Energy.FlameCost = 1000;
        Play.Frames(1, ("ShootFlame", 1));
        // Once the flame cost is above the current energy, holding ShootFlame turns the flames off
        // even though the key is held.
        Assert.False(shooting.Flame1.activeSelf || shooting.Flame.isPlaying);
    }

    [Fact]
    public void BulletThatTouchesAPickupIsRemovedAndLeavesItsRemainsForAliveTime()
    {
        Play.Load(1);
        Input.mousePosition = new Vector3(550, 300, 0);
        Play.Frames(1, ("Fire1", 1));
        Play.Frames(14);
        // The bullet aimed right hits a pickup within 14 frames and is removed, but the pickup is
        // not used up.
        Assert.Empty(Bullets);
        Assert.Single(Play.All<Transform>(), t => t.name == "BulletHit(Clone)");
        Assert.Equal(3, Play.All<EnergyRefill>().Length);
        Play.Frames(25);
        Assert.DoesNotContain(Play.All<Transform>(), t => t.name == "BulletHit(Clone)");
    }

    [Fact]
    public void EnergyShowsOnSliderAndLightRegainsBelowTheThresholdFlashesOnHitsAndGainsAreClamped()
    {
        Play.Load(1);
        EnergyContainer energy = Play.Energy;
        Assert.Equal(100, Energy, 3);
        Assert.Equal(0.4f, energy.EnergyBall.intensity, 3);
        energy.TakeDamage(50);
        Play.Frames(1);
        Assert.Equal(energy.flashColour, energy.damageImage.color);
        Play.Frames(10);
        // After the hit the energy is 50, and 11 frames of regain bring it to 51.1, which is 0.1
        // per frame.
        Assert.Equal(51.1f, Energy, 3);
        Assert.InRange(energy.damageImage.color.a, 0.01f, 0.05f);
        energy.AddEnergy(1000);
        Assert.Equal(500, Energy, 3);
        // Energy is clamped at 500. Both readings fit a light intensity of energy / 250: 100 gives
        // 0.4 and 500 gives 2.
        Assert.Equal(2, energy.EnergyBall.intensity, 3);
    }

    [Fact]
    public void PickupGivesEnergyToThePlayerAndGoesButStaysWhenAnEnemyTouchesIt()
    {
        Play.Load(1);
        // The enemy is moved onto a pickup, which must still be there two frames later.
        Play.All<EnemyHealth>()[0].transform.position = new Vector3(10, 0, -8);
        Play.Frames(2);
        Assert.Equal(3, Play.All<EnergyRefill>().Length);
        Play.Frames(45, ("Horizontal", 1));
        Assert.Equal(2, Play.All<EnergyRefill>().Length);
        // Walking right for 45 frames reaches a pickup, and it gives 50 energy on top of the 100.
        Assert.Equal(150, Energy, 3);
    }

    [Fact]
    public void EnergyAreaFeedsThePlayerInsideUntilItsPoolRunsOutAndParksTheBeamOnLeaving()
    {
        Play.Load(1);
        EnergyAreaRefill area = Scenes.Area;
        // Walking down and to the left for 70 frames brings the player inside the area.
        Play.Frames(70, ("Horizontal", -1), ("Vertical", -1));
        float before = Energy;
        Play.Frames(10);
        Assert.Equal(before + 10 * area.FrameRatio, Energy, 3);
        Assert.Equal(Player.ball.transform.position + new Vector3(0, 7, 0), area.target.transform.position);
        // After 600 more frames the area's pool is empty, its particles are off and it stops
        // feeding the player.
        Play.Frames(600);
        Assert.False(area.Particles.activeSelf);
        before = Energy;
        Play.Frames(10);
        Assert.Equal(before, Energy, 3);
        Play.Frames(30, ("Horizontal", 1));
        // Walking out of the area moves the beam target to the area's Dummy.
        Assert.Equal(area.Dummy.transform.position, area.target.transform.position);
    }

    [Fact]
    public void BallBeamTargetStaysSevenUnitsAboveTheBall()
    {
        Play.Load(1);
        Play.Frames(10, ("Vertical", 1));
        GameObject target = Play.All<FindPlayerBallAndSetTarget>()[0].target;
        Assert.Equal(Player.ball.transform.position + new Vector3(0, 7, 0), target.transform.position);
    }

    [Fact]
    public void EachHitAtOrBelowZeroCostsAHeartAndTheThirdShowsTheScoreScreen()
    {
        Play.Load(1);
        ScoreManager score = Play.Energy.score;
        EnemyAttack enemy = Play.All<EnemyAttack>()[0];
        // A damage of 200 takes the energy to zero or below on every hit. The hits land by frames
        // 30, 55 and 80, and each one costs a heart.
        enemy.Damage = 200;
        enemy.transform.position = Vector3.zero;
        ScoreManager.Enemy1Score = 3;
        ScoreManager.Enemy2Score = 1;
        ScoreManager.Enemy3Score = 1;
        Play.Frames(30);
        Assert.False(score.Heart3.activeSelf);
        Assert.True(score.Heart2.activeSelf);
        Play.Frames(25);
        Assert.False(score.Heart2.activeSelf);
        // The second hit has hidden the HUD, and it shows again after the third hit.
        Assert.False(Scenes.Gameflow.hud.activeSelf);
        Play.Frames(25);
        Assert.True(Scenes.Gameflow.hud.activeSelf);
        Assert.Equal(" 1", Scenes.Gameflow.round.text);
        Assert.Equal(" 100", Scenes.Gameflow.score.text);
        Vector3 at = Player.transform.position;
        Play.Frames(5, ("Horizontal", 1));
        // Once the score screen is up, input no longer moves the player.
        Assert.Equal(at, Player.transform.position);
        Program.Click("Exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void EscapeShowsTheScoreScreenAtAnyTime()
    {
        Play.Load(1);
        ScoreManager.Enemy1Score = 3;
        ScoreManager.Enemy2Score = 1;
        ScoreManager.Enemy3Score = 1;
        // A single frame of Escape is enough to hide the scene and show the score screen.
        Play.Frames(1, ("Escape", 1));
        Assert.True(Scenes.Gameflow.hud.activeSelf);
        Assert.False(Scenes.Gameflow.scene.activeSelf);
        Assert.Equal(" 100", Scenes.Gameflow.score.text);
    }
}
