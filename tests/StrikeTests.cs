/*
 * These tests drive strike and damage components through timed runs. They cover explosion delay
 * and rearm, a jet's approach and single strike, a bomb's fall and reuse, and health hits that
 * respect noHit and count one enemy death.
 */
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class StrikeTests : SceneTest
{
	/// <summary>
	/// Each strike gets a hidden fire object, so activeSelf shows when the explosion is displayed.
	/// </summary>
	static AirCraftExplosion Strike(string name, GameObject parent = null)
	{
		AirCraftExplosion strike = Make<AirCraftExplosion>(name, parent: parent);
		strike.explosionPrefab = Hidden(name + " fire");
		return strike;
	}

	[Fact]
	public void ExplosionShowsAtOneSecondDamagesOnceAndRearmsAtFour()
	{
		HealthController target = Make<HealthController>("ship");
		AirCraftExplosion strike = Strike("strike"), noTarget = Strike("no target");
		strike.activateExplosion(target, 40);
		// A strike with no target must still show its fire.
		noTarget.activateExplosion(null, 40);
		// At 0.9 seconds neither fire is shown and health is 100; at 1.1 seconds health is 100 -
		// 40 = 60.
		Run(0.9f);
		Assert.False(strike.explosionPrefab.activeSelf);
		Assert.Equal(100, target.health);
		Run(0.2f);
		Assert.True(strike.explosionPrefab.activeSelf);
		Assert.True(noTarget.explosionPrefab.activeSelf);
		Assert.Equal(60, target.health);
		// This call lands while the strike is still armed, so health stays 60 for the next three
		// seconds.
		strike.activateExplosion(target, 40);
		Run(2.8f);
		Assert.Equal(60, target.health);
		// The fire hides at about four seconds, and the next call then deals damage again: 60 - 40
		// = 20.
		Run(0.2f);
		Assert.False(strike.explosionPrefab.activeSelf);
		strike.activateExplosion(target, 40);
		Run(1.1f);
		Assert.Equal(20, target.health);
	}

	static AirStrikeJet Jet(GameObject ship, bool isCinematics)
	{
		AirStrikeJet jet = Make<AirStrikeJet>("jet");
		jet.gameObject.AddComponent<AudioSource>();
		jet.targetShip = ship;
		jet.isCinematics = isCinematics;
		return jet;
	}

	[Fact]
	public void JetFliesAtTheShipSetsOffOneExplosionAndLeaves()
	{
		HealthController ship = Make<HealthController>("ship", 0, 0, 1000);
		AirCraftExplosion[] strikes = { Strike("strike 1", ship.gameObject), Strike("strike 2", ship.gameObject) };
		AirStrikeJet jet = Jet(ship.gameObject, false);
		Run(5);
		Assert.True(jet.audio.isPlaying);
		// After five seconds the jet is near z 350, heading toward the ship at z 1000.
		Assert.InRange(jet.transform.position.z, 345, 355);
		Run(5.5f);
		Assert.Equal(100, ship.health);
		Run(1);
		// Damage arrives between 10.5 and 11.5 seconds. Only the first child strike fires.
		Assert.Equal(60, ship.health);
		Assert.True(strikes[0].explosionPrefab.activeSelf);
		Assert.False(strikes[1].explosionPrefab.activeSelf);
		Run(3.4f);
		// The jet object still exists at 14.9 seconds and is destroyed by 15.1 seconds.
		Assert.True(jet);
		Run(0.2f);
		Assert.False(jet);
	}

	[Fact]
	public void CinematicJetSoundsAfterSixSeconds()
	{
		AirStrikeJet jet = Jet(Make<HealthController>("ship", 0, 0, 1000).gameObject, true);
		Run(5.9f);
		// A cinematic jet starts its sound between 5.9 and 6.1 seconds.
		Assert.False(jet.audio.isPlaying);
		Run(0.2f);
		Assert.True(jet.audio.isPlaying);
	}

	[Fact]
	public void BombFallsExplodesAtThePlayersHeightAndIsRecycled()
	{
		AirStrikeBomb bomb = Make<AirStrikeBomb>("bomb", 0, 100);
		bomb.gameObject.AddComponent<Renderer>();
		bomb.gameObject.AddComponent<AudioSource>();
		bomb.particles = Make<ParticleEmitter>("particles", parent: bomb.gameObject);
		bomb.particles.gameObject.AddComponent<BoxCollider>();
		bomb.particles.emit = true;
		// Falling from y 100, the bomb is near y 70 after one second and reaches the height of 20
		// by 2.8 seconds. It then hides its renderer, emits particles, enables their collider and
		// plays sound.
		bomb.dropBomb(20);
		Run(1);
		Assert.InRange(bomb.transform.position.y, 69.5f, 70.5f);
		Assert.True(bomb.renderer.enabled);
		Assert.False(bomb.particles.emit);
		Assert.False(bomb.particles.collider.enabled);
		Run(1.8f);
		float y = bomb.transform.position.y;
		Assert.InRange(y, 19, 20.5f);
		Assert.False(bomb.renderer.enabled);
		Assert.True(bomb.particles.emit);
		Assert.True(bomb.particles.collider.enabled);
		Assert.True(bomb.audio.isPlaying);
		Run(1.3f);
		Assert.True(bomb.gameObject.activeSelf);
		Assert.Equal(y, bomb.transform.position.y);
		Run(0.2f);
		// The bomb is deactivated by 4.3 seconds but not destroyed, and it stays still until then.
		Assert.False(bomb.gameObject.activeSelf);
		Assert.True(bomb);
	}

	[Fact]
	public void HitsLandOnlyWhenOpenAndAnEnemysDeathCountsOnce()
	{
		HealthController player = Make<HealthController>("player");
		player.gameObject.AddComponent<PlayerEntity>();
		HealthController boss = Make<HealthController>("boss");
		BossExplosion explosion = boss.gameObject.AddComponent<BossExplosion>();
		explosion.Explosion = Hidden("boss fire");
		boss.noHit = true;
		Run(0.1f);
		// The boss counts as one enemy; the player, which has a PlayerEntity, does not.
		Assert.Equal(1, Scorecard.GetInstance().TotalEnemies);
		boss.getHitWithDamage(150);
		// While noHit is set, a 150 hit leaves health at 100.
		Assert.Equal(100, boss.health);
		boss.noHit = false;
		boss.getHitWithDamage(150);
		boss.getHitWithDamage(10);
		// The 10 hit after the fatal 150 is not applied.
		Assert.Equal(-50, boss.health);
		Assert.True(explosion.Explosion.activeSelf);
		player.getHitWithDamage(100);
		Assert.Equal(0, player.health);
		// The player's death leaves the kill count at 1.
		Assert.Equal(1, Scorecard.GetInstance().EnemiesKilled);
	}
}
