/*
 * Builds a player and a set of tanks and turrets, hands them to a BossComponentsMovement, then
 * advances scene time and kills enemies, checking after each kill which enemies are switched on.
 * Enemy builds every foe the same way, so On can test three signs that an enemy is active: its
 * gun's AIController is on, its collider is enabled and its arrow is shown. The first test also
 * has a boss shielded by noHit and a boss gun, and expects both to come into play after the last
 * turret dies.
 */
using AssemblyCSharp;
using UnityEngine;
using Xunit;

public class BossTests : SceneTest
{
	static HealthController Enemy(string name, float x)
	{
		HealthController enemy = Make<HealthController>(name, x, 0, 100);
		// Each enemy starts with its collider off, so On stays false until the fight switches it
		// on.
		enemy.gameObject.AddComponent<BoxCollider>().enabled = false;
		enemy.gameObject.AddComponent<SceneToUIPosition>().arrow = Hidden(name + " arrow");
		GameObject gun = Make<LookAtScript>(name + " gun", x, 1, 100, enemy.gameObject).gameObject;
		gun.AddComponent<TurretController>();
		gun.AddComponent<AIController>();
		return enemy;
	}

	/// <summary>
	/// 100 damage against the default health of 100 brings each enemy to 0, which counts a kill on
	/// the Scorecard.
	/// </summary>
	static void Kill(params HealthController[] enemies)
	{
		foreach (HealthController enemy in enemies)
			enemy.getHitWithDamage(100);
		Run(0.1f);
	}

	static bool On(HealthController enemy)
	{
		return enemy.GetComponentInChildren<AIController>().enable && enemy.GetComponent<BoxCollider>().enabled
			&& enemy.GetComponent<SceneToUIPosition>().arrow.activeSelf;
	}

	static BossComponentsMovement Fight(HealthController[] tanks, HealthController[] turrets)
	{
		BossComponentsMovement fight = Make<BossComponentsMovement>("fight");
		fight.tanks = System.Array.ConvertAll(tanks, t => t.gameObject);
		fight.turrets = System.Array.ConvertAll(turrets, t => t.gameObject);
		fight.targetPosition1 = new GameObject("target 1");
		fight.targetPosition1.transform.position = new Vector3(-50, 0, 0);
		fight.targetPosition2 = new GameObject("target 2");
		fight.targetPosition2.transform.position = new Vector3(50, 0, 0);
		return fight;
	}

	[Fact]
	public void WavesComeInPairsAndTheBossOpensWhenEightAreLeft()
	{
		HealthController player = Make<HealthController>("player");
		player.gameObject.AddComponent<PlayerEntity>();
		HealthController[] tanks = { Enemy("tank 0", 0), Enemy("tank 1", 10), Enemy("tank 2", 20), Enemy("tank 3", 30) };
		HealthController[] turrets = { Enemy("turret 0", 40), Enemy("turret 1", 50), Enemy("turret 2", 60), Enemy("turret 3", 70) };
		HealthController boss = Make<HealthController>("boss");
		boss.noHit = true;
		HealthController gun = Enemy("boss gun", -10);
		// This makes sixteen enemies: four tanks, four turrets, the boss, its gun and these six
		// escorts. Killing the eight tanks and turrets leaves eight alive, the count the final
		// Scorecard assertion checks.
		for (int i = 0; i < 6; i++)
			Make<HealthController>("escort " + i);
		BossComponentsMovement fight = Fight(tanks, turrets);
		fight.boss = boss.gameObject;
		fight.bossGuns = new[] { gun.gameObject };

		Run(0.1f);
		Assert.True(On(tanks[0]) && On(tanks[1]));
		Assert.True(tanks[0].GetComponentInChildren<LookAtScript>().enable);
		Assert.False(tanks[2].GetComponentInChildren<AIController>().enable);
		Run(4.8f);
		Assert.Equal(new Vector3(0, 0, 100), tanks[0].transform.position);
		Run(5.3f);
		Assert.Equal(new Vector3(-50, 0, 0), tanks[0].transform.position);
		Assert.Equal(new Vector3(50, 0, 0), tanks[1].transform.position);
		// The range 0.37 to 0.38 matches the unit direction from tank 1's start (10, 0, 100) to
		// (50, 0, 0): 40 / √(40² + 100²) ≈ 0.371.
		Assert.InRange(tanks[1].transform.forward.x, 0.37f, 0.38f);
		Assert.True(player.health < 100);

		Kill(tanks[0]);
		Assert.False(tanks[2].GetComponentInChildren<AIController>().enable);
		Kill(tanks[1]);
		// Both tanks of the first pair must die before the next group opens, and tanks 2 and 3
		// open together with turrets 0 and 1.
		Assert.True(On(tanks[2]) && On(tanks[3]) && On(turrets[0]) && On(turrets[1]));
		Run(5);
		Kill(tanks[2], tanks[3], turrets[0]);
		Assert.False(turrets[2].GetComponentInChildren<AIController>().enable);
		Kill(turrets[1]);
		Assert.True(On(turrets[2]) && On(turrets[3]));
		Kill(turrets[2]);
		// With turret 3 still alive, the boss keeps noHit.
		Assert.True(boss.noHit);
		Kill(turrets[3]);
		Assert.Equal(Scorecard.GetInstance().TotalEnemies - 8, Scorecard.GetInstance().EnemiesKilled);
		Assert.False(boss.noHit);
		Assert.True(gun.GetComponentInChildren<AIController>().enable);
	}

	[Fact]
	public void TheTurretWavesGoOnWhenTheSingleTankOfAnOddLastWaveDies()
	{
		Make<HealthController>("player").gameObject.AddComponent<PlayerEntity>();
		HealthController[] tanks = { Enemy("tank 0", 0), Enemy("tank 1", 10), Enemy("tank 2", 20) };
		HealthController[] turrets = { Enemy("turret 0", 40), Enemy("turret 1", 50), Enemy("turret 2", 60) };
		Fight(tanks, turrets);

		Run(5.2f);
		Kill(tanks[0], tanks[1]);
		// With three tanks the last tank wave is tank 2 alone, and turrets 0 and 1 open alongside
		// it.
		Assert.True(On(tanks[2]) && On(turrets[0]) && On(turrets[1]));
		Run(5);
		Kill(tanks[2], turrets[0], turrets[1]);
		Assert.True(On(turrets[2]));
	}
}
