using System;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene at time 0 and does the engine's part: it builds the level
/// and runs it at 60 frames a second.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		Scorecard.GetInstance().EnemiesKilled = 0;
		Scorecard.GetInstance().TotalEnemies = 0;
	}

	protected static T Make<T>(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	protected static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	protected static void Run(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++)
			Engine.Frame(1 / 60f);
	}
}
