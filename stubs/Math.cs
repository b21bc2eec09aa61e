// Stand-in for Unity's engine (UnityEngine): its math types, with only the members that src/ and
// this stand-in call.
using System;
using Numerics = System.Numerics;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	public float magnitude { get { return MathF.Sqrt(Dot(this, this)); } }
	public Vector3 normalized { get { return Normalize(this); } }

	/// <summary>
	/// A vector too short to have a direction normalizes to zero.
	/// </summary>
	public static Vector3 Normalize(Vector3 value) {
		float length = value.magnitude;
		return length > 1e-5f ? value * (1 / length) : new Vector3();
	}

	public static float Dot(Vector3 a, Vector3 b) {
		return a.x * b.x + a.y * b.y + a.z * b.z;
	}

	public static float Distance(Vector3 a, Vector3 b) {
		return (a - b).magnitude;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) {
		return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public static Vector3 operator -(Vector3 a, Vector3 b) {
		return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static Vector3 operator *(Vector3 a, float d) {
		return new Vector3(a.x * d, a.y * d, a.z * d);
	}
}

/// <summary>
/// A rotation; Euler angles are in degrees, turned about z, then x, then y.
/// </summary>
public struct Quaternion {
	const float Degrees = 180 / MathF.PI;
	Numerics.Quaternion value;

	Quaternion(Numerics.Quaternion value) {
		this.value = value;
	}

	public static Quaternion identity { get { return new Quaternion(Numerics.Quaternion.Identity); } }

	public static Quaternion Euler(float x, float y, float z) {
		return new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y / Degrees, x / Degrees, z / Degrees));
	}

	public Vector3 eulerAngles {
		get {
			Numerics.Quaternion q = value;
			// Each angle comes out between -180 and 180 here (x between -90 and 90), while Unity
			// gives every angle from 0 to 360, so a turn of -90 about y reads back as -90, not
			// 270.
			return new Vector3(MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1)) * Degrees,
				MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y)) * Degrees,
				MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z)) * Degrees);
		}
	}

	/// <summary>
	/// Turns z towards forward, keeping x level; a zero forward gives no rotation.
	/// </summary>
	public static Quaternion LookRotation(Vector3 forward) {
		Vector3 f = forward.normalized;
		return Euler(-MathF.Asin(f.y) * Degrees, MathF.Atan2(f.x, f.z) * Degrees, 0);
	}

	public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
		return new Quaternion(Numerics.Quaternion.Slerp(a.value, b.value, Mathf.Clamp01(t)));
	}

	public static Vector3 operator *(Quaternion rotation, Vector3 point) {
		Numerics.Vector3 turned = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), rotation.value);
		return new Vector3(turned.X, turned.Y, turned.Z);
	}
}

public struct Color {
	public float r, g, b, a;

	public Color(float r, float g, float b, float a = 1) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	public static Color white { get { return new Color(1, 1, 1); } }
	public static Color red { get { return new Color(1, 0, 0); } }
	public static Color green { get { return new Color(0, 1, 0); } }
	public static Color blue { get { return new Color(0, 0, 1); } }
	/// <summary>
	/// Unity's yellow is not pure, with green about 0.92 and blue about 0.016; here it is exactly
	/// (1, 1, 0).
	/// </summary>
	public static Color yellow { get { return new Color(1, 1, 0); } }
	public static Color cyan { get { return new Color(0, 1, 1); } }
	public static Color magenta { get { return new Color(1, 0, 1); } }
}

public static class Mathf {
	public static float Clamp01(float value) {
		return Math.Clamp(value, 0, 1);
	}

	public static float Lerp(float a, float b, float t) {
		return a + (b - a) * Clamp01(t);
	}
}

public static class Random {
	/// <summary>
	/// NextSingle never returns 1, while Unity's value can be 1 as well as 0.
	/// </summary>
	public static float value { get { return System.Random.Shared.NextSingle(); } }
}
}
