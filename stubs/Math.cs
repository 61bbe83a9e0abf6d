// Stand-in for the Unity engine (UnityEngine): vectors, rotations, time, random numbers, logging and
// PlayerPrefs, with only the members the game's scripts call. Rotations hand on to System.Numerics.
using System;
using System.Collections.Generic;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		internal N.Vector3 N { get { return new N.Vector3(x, y, z); } }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		// Equal within 1e-5, as Unity compares vectors.
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return N.GetHashCode(); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		internal N.Quaternion q;

		Quaternion(N.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		// Turns about Z, then X, then Y, angles in degrees.
		public static Quaternion Euler(float x, float y, float z)
		{
			const float r = (float)Math.PI / 180;
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r));
		}

		public Vector3 eulerAngles
		{
			get
			{
				N.Quaternion n = N.Quaternion.Normalize(q);
				double x = Math.Asin(Math.Clamp(2 * (n.W * n.X - n.Y * n.Z), -1, 1));
				double y = Math.Atan2(2 * (n.W * n.Y + n.X * n.Z), 1 - 2 * (n.X * n.X + n.Y * n.Y));
				double z = Math.Atan2(2 * (n.W * n.Z + n.X * n.Y), 1 - 2 * (n.X * n.X + n.Z * n.Z));
				return new Vector3(Degrees(x), Degrees(y), Degrees(z));
			}
		}

		static float Degrees(double radians)
		{
			float d = (float)(radians * 180 / Math.PI % 360);
			return d < 0 ? d + 360 : d;
		}

		// +Z along forward, +Y as near to up as it can be.
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			if (forward.magnitude < 1e-6f)
				return identity;
			N.Vector3 z = N.Vector3.Normalize(forward.N);
			N.Vector3 x = N.Vector3.Normalize(N.Vector3.Cross(up.N, z));
			N.Vector3 y = N.Vector3.Cross(z, x);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
				x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp01(t))); }
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp01(t))); }
		/// <summary>
		/// Internal here, while Unity's Quaternion.Inverse is public.
		/// </summary>
		internal static Quaternion Inverse(Quaternion a) { return new Quaternion(N.Quaternion.Inverse(a.q)); }

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator *(Quaternion a, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.N, a.q)); }
	}

	public enum Space { World, Self }

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		internal static float Clamp01(float t) { return Math.Clamp(t, 0f, 1f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// max is left out.
		public static int Range(int min, int max) { return random.Next(min, max); }
		// Both ends can come out.
		public static float Range(float min, float max) { return min + (float)(random.Next(0x1000001) / (double)0x1000000) * (max - min); }
	}

	public static class Time
	{
		/// <summary>
		/// Only Engine.Frame and Engine.Reset set these, so both stay 0 until the first simulated
		/// frame, whereas Unity advances them itself.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Debug
	{
		/// <summary>
		/// Writes the message to standard output, whereas Unity's Debug.Log writes to the Unity
		/// console and log file.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) ? (int)v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) ? (string)v : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}
}
