// Stand-in for the Unity engine's value types and maths: only the members the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>Equal within 1e-5, as in Unity.</summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return Distance(a, b) < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		/// <summary>
		/// Every vector hashes to 0 in this stub, unlike Unity, which mixes the hashes of x, y and
		/// z.
		/// </summary>
		public override int GetHashCode() { return 0; }

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		/// <summary>Lands exactly on the target once it is within one step.</summary>
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta || distance == 0f) return target;
			return current + (target - current) * (maxDistanceDelta / distance);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp(t, 0f, 1f); }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float _r, float _g, float _b, float _a = 1f) { r = _r; g = _g; b = _b; a = _a; }
		public static Color operator *(Color c, float d) { return new Color(c.r * d, c.g * d, c.b * d, c.a * d); }

		public static Color Lerp(Color x, Color y, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			return new Color(Mathf.Lerp(x.r, y.r, t), Mathf.Lerp(x.g, y.g, t), Mathf.Lerp(x.b, y.b, t), Mathf.Lerp(x.a, y.a, t));
		}

		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
	}

	public struct Quaternion
	{
		/// <summary>
		/// This stub's quaternion has no components, so identity is an empty value, whereas in
		/// Unity identity is (0, 0, 0, 1).
		/// </summary>
		public static readonly Quaternion identity = new Quaternion();
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }
		public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
		public static float Abs(float f) { return Math.Abs(f); }

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			if (Math.Abs(target - current) <= maxDelta) return target;
			return current + Math.Sign(target - current) * maxDelta;
		}
	}

	public enum WrapMode { Default = 0, Loop = 2, PingPong = 4 }

	/// <summary>
	/// A straight curve between two keys. Past the last key it holds the end value, or with a Loop
	/// or PingPong post-wrap mode repeats, so that a growing time keeps it rising and falling.
	/// </summary>
	public class AnimationCurve
	{
		private float start_time, start_value, end_time, end_value;
		public WrapMode postWrapMode;

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve { start_time = timeStart, start_value = valueStart, end_time = timeEnd, end_value = valueEnd };
		}

		public float Evaluate(float time)
		{
			float length = end_time - start_time;
			float past = time - start_time;
			if (past > length && postWrapMode == WrapMode.Loop) past %= length;
			if (past > length && postWrapMode == WrapMode.PingPong)
			{
				past %= 2f * length;
				if (past > length) past = 2f * length - past;
			}
			return Mathf.Lerp(start_value, end_value, past / length);
		}
	}

	/// <summary>
	/// The members take the values 0 to 7 here, unlike Unity, where for example KeyCode.A is 97 and
	/// UpArrow is 273.
	/// </summary>
	public enum KeyCode { A, D, S, W, UpArrow, DownArrow, RightArrow, LeftArrow }
}
