/*
 * Builds an EnemyHeli with health, a rotor under a body child and one turret, then advances time
 * and checks its position, heading and the player's health. With the heli at z 500 it holds still,
 * and once the player is put at z 400 it climbs to a height between 10 and 20.2, turns to face −Z,
 * damages the player, passes z −400 and turns back to +Z. With the heli at z 50 it still climbs,
 * and after StopFiring is invoked the player's health stays 100.
 */
using UnityEngine;
using Xunit;

public class EnemyHeliTests : SceneTest
{
	HealthController player;

	EnemyHeli Heli(float z)
	{
		player = Make<HealthController>("player");
		player.gameObject.AddComponent<PlayerEntity>();
		EnemyHeli heli = Make<EnemyHeli>("heli", 0, 0, z);
		heli.gameObject.AddComponent<HealthController>();
		heli.FlightActivateThreshold = 200;
		heli.Rotor = Make<Transform>("rotor", 0, 0, z, Make<Transform>("body", 0, 0, z, heli.gameObject).gameObject);
		heli._Turrets = new[] { Make<TurretController>("turret", 0, 0, z, heli.gameObject) };
		return heli;
	}

	[Fact]
	public void WaitsForThePlayerThenClimbsTurnsFiresAndFliesRound()
	{
		EnemyHeli heli = Heli(500);
		Run(2);
		Assert.Equal(new Vector3(0, 0, 500), heli.transform.position);
		player.transform.position = new Vector3(0, 0, 400);
		Run(4);
		Assert.InRange(heli.transform.position.y, 10, 20.2f);
		Run(4);
		Assert.True(heli.transform.forward.z < -0.99f);
		Run(3);
		Assert.True(player.health < 100);
		Run(15);
		Assert.True(heli.transform.position.z < -400);
		Run(3);
		Assert.True(heli.transform.forward.z > 0.99f);
	}

	[Fact]
	public void PlayerInRangeAtStartStillClimbsAndStopFiringHoldsFire()
	{
		EnemyHeli heli = Heli(50);
		heli.Invoke("StopFiring", 0);
		Run(3);
		Assert.InRange(heli.transform.position.y, 10, 20.2f);
		Run(20);
		Assert.Equal(100, player.health);
	}
}
