using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds one small level in code, an enemy helicopter with a turret against
/// the player and an air-strike jet at a ship, and runs it at 60 frames a second for 30 s of game
/// time, printing each second what changed.
/// </summary>
public static class Program
{
	/// <summary>
	/// Sets the world position before the parent, and the parent setter keeps the world position,
	/// so a child stays where it was placed.
	/// </summary>
	static T Add<T>(string name, Vector3 position, GameObject parent = null) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.position = position;
		if (parent != null)
			go.transform.parent = parent.transform;
		// The GameObject constructor already adds a Transform, so Add<Transform> returns that one
		// instead of adding a second.
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	public static void Main()
	{
		HealthController player = Add<HealthController>("player", new Vector3(0, 0, -100));
		player.gameObject.tag = TagManager.COPTER_PLAYER_TAG;
		player.gameObject.AddComponent<PlayerEntity>();
		NavMeshAgent flight = player.gameObject.AddComponent<NavMeshAgent>();
		flight.speed = 20;
		// At speed 20 the player covers the 100 units to the origin in 5 s, which is 300 frames of
		// 1/3 unit each.
		flight.SetDestination(new Vector3(0, 0, 0));

		EnemyHeli heli = Add<EnemyHeli>("enemy heli", new Vector3(0, 0, 200));
		heli.gameObject.AddComponent<HealthController>();
		heli.FlightActivateThreshold = 200;
		Transform body = Add<Transform>("body", heli.transform.position, heli.gameObject);
		heli.Rotor = Add<Transform>("rotor", heli.transform.position, body.gameObject);
		heli._Turrets = new[] { Add<TurretController>("turret", heli.transform.position, heli.gameObject) };

		HealthController ship = Add<HealthController>("ship", new Vector3(500, 0, 1000));
		AirCraftExplosion strike = Add<AirCraftExplosion>("strike", ship.transform.position, ship.gameObject);
		strike.explosionPrefab = new GameObject("fire");
		strike.explosionPrefab.SetActive(false);
		AirStrikeJet jet = Add<AirStrikeJet>("jet", new Vector3(500, 50, 0));
		// jet.audio is looked up on every call, so without this component the jet entry would
		// throw NullReferenceException.
		jet.gameObject.AddComponent<AudioSource>();
		jet.targetShip = ship.gameObject;

		Dictionary<string, Func<object>> watched = new Dictionary<string, Func<object>>
		{
			{ "player", () => player.transform.position + ", health " + player.health },
			{ "enemy heli", () => heli.transform.position + ", heading " + heli.transform.rotation.eulerAngles.y.ToString("F0") },
			{ "jet", () => jet ? jet.transform.position + (jet.audio.isPlaying ? ", engine heard" : "") : "gone" },
			{ "ship", () => "health " + ship.health + (strike.explosionPrefab.activeSelf ? ", explosion showing" : "") },
		};
		Dictionary<string, string> last = new Dictionary<string, string>();
		for (int second = 1; second <= 30; second++)
		{
			for (int frame = 0; frame < 60; frame++)
				Engine.Frame(1 / 60f);
			foreach (KeyValuePair<string, Func<object>> value in watched)
			{
				string now = value.Value().ToString();
				if (!last.ContainsKey(value.Key) || last[value.Key] != now)
					Console.WriteLine("{0,2} s  {1}: {2}", second, value.Key, now);
				last[value.Key] = now;
			}
		}
	}
}
