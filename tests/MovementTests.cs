/*
 * Each test builds a small scene with Make, wires the component under test, and then advances
 * simulated time at 60 frames a second with Run. Where large jumps are needed, it calls
 * Engine.Frame with a single long step instead. It then asserts positions, headings, flags or
 * counts that show the movement reached each stage on time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MovementTests : SceneTest
{
	[Fact]
	public void IntroFliesThePathMatchesThePlayerOnceAndHandsOverAtTwenty()
	{
		MoveTowardsTarget intro = Make<MoveTowardsTarget>("intro heli", 0, 50);
		Animator animator = intro.gameObject.AddComponent<Animator>();
		// The animator starts disabled so the test can see the moment the hand-over switches it
		// back on.
		animator.enabled = false;
		intro.Target = new[] { Make<Transform>("p0", 0, 50), Make<Transform>("p1", 0, 50, 100), Make<Transform>("p2", 100, 50, 200), Make<Transform>("p3", 200, 50, 200) };
		intro.cin = Make<Cinematics>("cinematics");
		intro.cin.introHeli = intro.transform;
		intro.cin.playerHeli = new GameObject("player heli").transform;
		// At 7.5 seconds the heli is still more than 10 units short of p3, and the player heli has
		// not turned yet.
		Run(7.5f);
		Assert.True(Vector3.Distance(intro.transform.position, intro.Target[3].position) > 10);
		Assert.Equal(0, intro.cin.playerHeli.forward.x);
		// By 15.1 seconds the heli sits exactly on p3 facing +x, and the player heli has copied
		// that heading.
		Run(7.6f);
		Assert.Equal(intro.Target[3].position, intro.transform.position);
		Assert.True(intro.transform.forward.x > 0.99f);
		Assert.True(intro.cin.playerHeli.forward.x > 0.99f);
		// Turning the intro heli back checks that the player heli keeps its heading, so the
		// heading was matched once and is not tracked.
		intro.transform.rotation = Quaternion.identity;
		// At 19.9 seconds the animator is still off; at 20.1 seconds it is on.
		Run(4.8f);
		Assert.True(intro.cin.playerHeli.forward.x > 0.99f);
		Assert.False(animator.enabled);
		Run(0.2f);
		Assert.True(animator.enabled);
	}

	[Fact]
	public void JeepDrivesFromPointToPoint()
	{
		GameObject points = new GameObject("points");
		Make<Transform>("a", 40, 0, 0, points);
		Make<Transform>("b", 0, 0, 40, points);
		MoveJeep jeep = Make<MoveJeep>("jeep", 40, 0, 40);
		jeep.gameObject.AddComponent<NavMeshAgent>().speed = 40;
		jeep.TargetGO = points;
		HashSet<string> visited = new HashSet<string>();
		// 2400 frames of 1/60 second each give the jeep 40 seconds.
		for (int i = 0; i < 40 * 60; i++)
		{
			Run(1 / 60f);
			// The list includes the parent "points" at the origin besides a and b, so visiting all
			// three gives the count of 3.
			foreach (Transform point in points.GetComponentsInChildren<Transform>())
				if (Vector3.Distance(point.position, jeep.transform.position) <= jeep.distanceFromTarget)
					visited.Add(point.name);
		}
		Assert.Equal(3, visited.Count);
	}

	[Fact]
	public void CarrierTurnsToAChildOfItsTargetsThenSailsThere()
	{
		GameObject targets = new GameObject("AirCareerTargets");
		targets.transform.position = new Vector3(0, 0, -500);
		Make<Transform>("a", 100, 0, 500, targets);
		Make<Transform>("b", -100, 0, 500, targets);
		List<CarrierMovement> carriers = new List<CarrierMovement>();
		// Each of the twelve carriers starts at the origin facing -x.
		for (int i = 0; i < 12; i++)
		{
			carriers.Add(Make<CarrierMovement>("carrier " + i));
			carriers[i].targets = targets;
			carriers[i].transform.rotation = Quaternion.Euler(0, -90, 0);
		}
		Run(1 / 60f);
		// One 20000-second frame only turns the carriers: they stay at the origin, and their
		// forward.z must exceed 0.95. A child at (100, 0, 500) lies in a direction with z of about
		// 0.98.
		Engine.Frame(20000);
		foreach (CarrierMovement carrier in carriers)
		{
			Assert.Equal(new Vector3(0, 0, 0), carrier.transform.position);
			Assert.True(carrier.transform.forward.z > 0.95f);
		}
		Engine.Frame(25000);
		foreach (CarrierMovement carrier in carriers)
			Assert.True(Vector3.Distance(carrier.transform.forward * 254.95f, carrier.transform.position) < 0.1f);
	}

	[Fact]
	public void LevelCountsItsTargetBuildings()
	{
		// The rock has no tag, so only these three buildings count.
		for (int i = 0; i < 3; i++)
			new GameObject("building " + i).tag = "Target_Building";
		new GameObject("rock");
		TargetBuildings level = Make<TargetBuildings>("level");
		Run(1 / 60f);
		Assert.Equal(3, level.TargetBuildingsCount);
	}
}
