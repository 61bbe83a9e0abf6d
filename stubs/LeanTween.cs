// Stand-in for LeanTween, the tweening library: move along a path, with only the members the game's
// scripts call. The tween runs off the engine's frames as a behaviour on the moved object.
using System;
using UnityEngine;

public enum LeanTweenType
{
	linear,
	easeOutSine
}

public static class LeanTween
{
	// The four points make one cubic Bezier curve, the middle two its handles.
	public static LTDescr move(GameObject gameObject, Vector3[] path, float time)
	{
		LTDescr tween = gameObject.AddComponent<LTDescr>();
		tween.path = path;
		tween.time = time;
		return tween;
	}
}

public class LTDescr : MonoBehaviour
{
	internal Vector3[] path;
	internal float time;
	float passed;
	LeanTweenType ease;
	bool orientToPath;
	Action onComplete;

	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setOrientToPath(bool orientToPath) { this.orientToPath = orientToPath; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

	void Update()
	{
		passed += Time.deltaTime;
		float t = Math.Min(passed / time, 1);
		if (ease == LeanTweenType.easeOutSine)
			t = (float)Math.Sin(t * Math.PI / 2);
		float u = 1 - t;
		transform.position = path[0] * (u * u * u) + path[1] * (3 * u * u * t) + path[2] * (3 * u * t * t) + path[3] * (t * t * t);
		if (orientToPath)
			transform.rotation = Quaternion.LookRotation((path[1] - path[0]) * (u * u) + (path[2] - path[1]) * (2 * u * t) + (path[3] - path[2]) * (t * t), Vector3.up);
		if (passed < time)
			return;
		enabled = false;
		if (onComplete != null)
			onComplete();
	}
}
