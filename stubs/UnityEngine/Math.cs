/*
 * Stand-in for the Unity engine's math types, not the engine: Vector3, Quaternion, Mathf, Random, Rect
 * and Ray, only the members that the game's scripts call. Rotations follow the engine's conventions:
 * degrees, a left-handed frame, Euler angles applied Z, then X, then Y. System.Numerics does the math.
 */
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(Dot(this, this));
		public Vector3 normalized => magnitude > 1e-6f ? this / magnitude : zero;

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

		public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion Euler(float x, float y, float z) =>
			axis(N.Vector3.UnitY, y) * axis(N.Vector3.UnitX, x) * axis(N.Vector3.UnitZ, z);

		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		static N.Quaternion axis(N.Vector3 axis, float degrees) => N.Quaternion.CreateFromAxisAngle(axis, degrees * Mathf.Deg2Rad);

		/// <summary>The angles that Euler turns back into this rotation, each within 0 to 360.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				N.Matrix4x4 m = N.Matrix4x4.CreateFromQuaternion(this);
				// Row-vector matrix: element (row i, column j) of the column-vector matrix is Mji.
				float sin_x = Math.Clamp(-m.M32, -1f, 1f);
				float ax = (float)Math.Asin(sin_x), ay, az;
				if (Math.Abs(sin_x) < 0.9999f)
				{
					ay = (float)Math.Atan2(m.M31, m.M33);
					az = (float)Math.Atan2(m.M12, m.M22);
				}
				else
				{
					ay = (float)Math.Atan2(-m.M13, m.M11);
					az = 0;
				}
				return new Vector3(Mathf.wrap(ax / Mathf.Deg2Rad), Mathf.wrap(ay / Mathf.Deg2Rad), Mathf.wrap(az / Mathf.Deg2Rad));
			}
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			N.Vector3 z = N.Vector3.Normalize(forward);
			N.Vector3 x = N.Vector3.Cross(N.Vector3.UnitY, z);
			x = x.LengthSquared() < 1e-8f ? N.Vector3.UnitX : N.Vector3.Normalize(x);
			N.Vector3 y = N.Vector3.Cross(z, x);
			return N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => N.Quaternion.Slerp(a, b, Math.Clamp(t, 0f, 1f));

		public static Quaternion Inverse(Quaternion q) => N.Quaternion.Inverse(q);

		public static Quaternion operator *(Quaternion a, Quaternion b) => (N.Quaternion)a * (N.Quaternion)b;
		public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);

		public static implicit operator N.Quaternion(Quaternion q) => new N.Quaternion(q.x, q.y, q.z, q.w);
		public static implicit operator Quaternion(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
		/// <summary>Rounds to the nearest whole number, halves to the even one, as the engine does.</summary>
		public static float Round(float f) => (float)Math.Round(f);
		public static int Max(int a, int b) => Math.Max(a, b);

		internal static float wrap(float degrees)
		{
			float a = degrees % 360;
			return a < 0 ? a + 360 : a;
		}
	}

	public static class Random
	{
		static System.Random source = new System.Random();

		/// <summary>Host side: the same seed gives the same rolls.</summary>
		public static int seed { set => source = new System.Random(value); }

		/// <summary>From min up to max - 1.</summary>
		public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);

		/// <summary>From min up to max, both included.</summary>
		public static float Range(float min, float max) => min + (max - min) * (float)(source.Next(0, (1 << 24) + 1) / (double)(1 << 24));
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;

		public override string ToString() => FormattableString.Invariant($"{x:0},{y:0} {width:0}x{height:0}");
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider.transform;
	}
}
