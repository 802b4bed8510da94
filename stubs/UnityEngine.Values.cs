// Stand-in for the Unity engine's value types, time, input, randomness, curves and gradients.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float x;

		public float y;

		public float z;

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		public static Vector3 one => new Vector3(1f, 1f, 1f);

		public static Vector3 up => new Vector3(0f, 1f, 0f);

		public static Vector3 down => new Vector3(0f, -1f, 0f);

		public static Vector3 right => new Vector3(1f, 0f, 0f);

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public float this[int axis] => axis == 0 ? this.x : (axis == 1 ? this.y : this.z);

		public float magnitude => (float)Math.Sqrt(Vector3.Dot(this, this));

		public Vector3 normalized => this.magnitude > 1E-05f ? this / this.magnitude : Vector3.zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 operator *(float d, Vector3 a) => a * d;

		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		/// <summary>
		/// Compares each component exactly, whereas Unity's Vector3 equality treats vectors less
		/// than about 1e-5 apart as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;

		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		/// <summary>
		/// The angle in degrees between the two directions.
		/// </summary>
		public static float Angle(Vector3 from, Vector3 to)
		{
			float length = from.magnitude * to.magnitude;
			return length < 1E-15f ? 0f : (float)Math.Acos(Mathf.Clamp(Vector3.Dot(from, to) / length, -1f, 1f)) * Mathf.Rad2Deg;
		}

		public static Vector3 Reflect(Vector3 direction, Vector3 normal) => direction - 2f * Vector3.Dot(direction, normal) * normal;

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

		public override string ToString() => string.Format("({0:F2}, {1:F2}, {2:F2})", this.x, this.y, this.z);
	}

	public struct Color
	{
		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public float r;

		public float g;

		public float b;

		public float a;

		public override string ToString() => string.Format("RGBA({0:F2}, {1:F2}, {2:F2}, {3:F3})", this.r, this.g, this.b, this.a);
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0);

		public const float Rad2Deg = (float)(180.0 / Math.PI);

		public static float Sin(float f) => (float)Math.Sin(f);

		public static float Cos(float f) => (float)Math.Cos(f);

		public static float Asin(float f) => (float)Math.Asin(f);

		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);

		public static float Abs(float f) => Math.Abs(f);

		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));

		public static float Clamp01(float value) => Mathf.Clamp(value, 0f, 1f);

		public static float Lerp(float a, float b, float t) => a + (b - a) * Mathf.Clamp01(t);

		/// <summary>
		/// Gradient noise on a unit grid, between 0 and 1.
		/// </summary>
		public static float PerlinNoise(float x, float y)
		{
			int xi = (int)Math.Floor(x);
			int yi = (int)Math.Floor(y);
			float u = Mathf.Fade(x - xi);
			float v = Mathf.Fade(y - yi);
			float bottom = Mathf.Lerp(Mathf.Corner(xi, yi, x, y), Mathf.Corner(xi + 1, yi, x, y), u);
			float top = Mathf.Lerp(Mathf.Corner(xi, yi + 1, x, y), Mathf.Corner(xi + 1, yi + 1, x, y), u);
			return Mathf.Clamp01(0.5f + 0.7f * Mathf.Lerp(bottom, top, v));
		}

		private static float Fade(float t) => t * t * t * (t * (t * 6f - 15f) + 10f);

		private static float Corner(int cx, int cy, float x, float y)
		{
			int hash = cx * 374761393 + cy * 668265263;
			hash = (hash ^ (hash >> 13)) * 1274126177;
			float angle = (hash & 255) / 256f * 2f * (float)Math.PI;
			return Mathf.Cos(angle) * (x - cx) + Mathf.Sin(angle) * (y - cy);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Starts from the fixed seed 0, so every run draws the same numbers until InitState is
		/// called. Unity does not start from a fixed seed.
		/// </summary>
		private static System.Random generator = new System.Random(0);

		public static void InitState(int seed)
		{
			Random.generator = new System.Random(seed);
		}

		/// <summary>
		/// From min up to, not including, max.
		/// </summary>
		public static int Range(int min, int max) => max > min ? Random.generator.Next(min, max) : min;

		/// <summary>
		/// NextDouble never returns 1, while Unity's Random.value can return 1.0.
		/// </summary>
		public static float value => (float)Random.generator.NextDouble();
	}

	/// <summary>
	/// Each frame is one fixed step long.
	/// </summary>
	public static class Time
	{
		public static int frameCount { get; internal set; }

		public static float deltaTime => 0.02f;

		public static float fixedDeltaTime => Time.deltaTime;

		public static float unscaledDeltaTime => Time.deltaTime;

		public static float time => Time.frameCount * Time.deltaTime;

		public static float unscaledTime => Time.time;
	}

	/// <summary>
	/// The host sets the held keys and the axes.
	/// </summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) => Input.heldKeys.Contains(key);

		/// <summary>
		/// An axis the host has not set reads as 0 here, whereas Unity throws an ArgumentException
		/// for an axis not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) => Input.axes.TryGetValue(axisName, out float value) ? value : 0f;
	}

	public enum KeyCode
	{
		O,
		Mouse0
	}

	/// <summary>
	/// The host sets these.
	/// </summary>
	public static class Application
	{
		public static bool isEditor;

		public static string loadedLevelName = "";
	}

	/// <summary>
	/// Writes to the trace listeners, as the engine writes to its log.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message) => System.Diagnostics.Trace.WriteLine(message);

		public static void LogError(object message) => System.Diagnostics.Trace.WriteLine(message, "Error");
	}

	public struct Keyframe
	{
		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
		}

		public float time;

		public float value;
	}

	/// <summary>
	/// Straight lines between the keys, flat past the ends.
	/// </summary>
	public class AnimationCurve
	{
		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys.OrderBy(key => key.time).ToArray();
		}

		public Keyframe[] keys;

		public float Evaluate(float time)
		{
			if (this.keys.Length == 0)
			{
				return 0f;
			}
			int next = Array.FindIndex(this.keys, key => key.time > time);
			if (next <= 0)
			{
				return next == 0 ? this.keys[0].value : this.keys[this.keys.Length - 1].value;
			}
			Keyframe a = this.keys[next - 1];
			Keyframe b = this.keys[next];
			return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
		}
	}

	public struct GradientColorKey
	{
		public GradientColorKey(Color color, float time)
		{
			this.color = color;
			this.time = time;
		}

		public Color color;

		public float time;
	}

	/// <summary>
	/// Blends between its keys, each colour carrying its own alpha.
	/// </summary>
	public class Gradient
	{
		/// <summary>
		/// With no keys every channel evaluates to 0, giving transparent black, whereas a new Unity
		/// Gradient starts with white keys at both ends.
		/// </summary>
		public GradientColorKey[] colorKeys = new GradientColorKey[0];

		public Color Evaluate(float time)
		{
			Func<Func<Color, float>, float> channel = part => new AnimationCurve(this.colorKeys.Select(key => new Keyframe(key.time, part(key.color))).ToArray()).Evaluate(time);
			return new Color(channel(color => color.r), channel(color => color.g), channel(color => color.b), channel(color => color.a));
		}
	}
}
