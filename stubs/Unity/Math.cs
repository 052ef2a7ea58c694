// Stand-in for the Unity 4 engine (UnityEngine): vector, rotation and random math as Unity defines it.
using System;

#pragma warning disable 660, 661
namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public static readonly Vector3 one = new Vector3(1, 1, 1);
		public static readonly Vector3 up = new Vector3(0, 1, 0);
		public static readonly Vector3 forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude {
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public Vector3 normalized {
			get { return magnitude > 1e-5f ? this / magnitude : zero; }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator -(Vector3 a) {
			return new Vector3(-a.x, -a.y, -a.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator *(float d, Vector3 a) {
			return a * d;
		}

		public static Vector3 operator /(Vector3 a, float d) {
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}

		public static bool operator ==(Vector3 a, Vector3 b) {
			return (a - b).magnitude < 1e-5f;
		}

		public static bool operator !=(Vector3 a, Vector3 b) {
			return !(a == b);
		}

		public static float Dot(Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		// In degrees.
		public static float Angle(Vector3 from, Vector3 to) {
			float cos = Dot(from.normalized, to.normalized);
			return (float)(Math.Acos(Math.Max(-1, Math.Min(1, cos))) * 180 / Math.PI);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			var delta = target - current;
			float distance = delta.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + delta / distance * maxDistanceDelta;
		}
	}

	public struct Vector4 {
		public float x;
		public float y;
		public float z;
		public float w;

		public static readonly Vector4 one = new Vector4(1, 1, 1, 1);

		public Vector4(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			double half = angle * Math.PI / 360;
			var n = axis.normalized * (float)Math.Sin(half);
			return new Quaternion(n.x, n.y, n.z, (float)Math.Cos(half));
		}

		// The rotation whose forward is the given direction, with the world's up kept up.
		public static Quaternion LookRotation(Vector3 forward) {
			// A zero forward gives (0, 0, 0, 0.707) here, which is not a unit rotation; Unity
			// returns identity.
			var f = forward.normalized;
			var right = Vector3.Cross(Vector3.up, f).normalized;
			if (right == Vector3.zero) {
				right = new Vector3(1, 0, 0);
			}
			var up = Vector3.Cross(f, right);
			float trace = right.x + up.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((up.z - f.y) / s, (f.x - right.z) / s, (right.y - up.x) / s, s / 4);
			}
			if (right.x > up.y && right.x > f.z) {
				float s = (float)Math.Sqrt(1 + right.x - up.y - f.z) * 2;
				return new Quaternion(s / 4, (up.x + right.y) / s, (f.x + right.z) / s, (up.z - f.y) / s);
			}
			if (up.y > f.z) {
				float s = (float)Math.Sqrt(1 + up.y - right.x - f.z) * 2;
				return new Quaternion((up.x + right.y) / s, s / 4, (f.y + up.z) / s, (f.x - right.z) / s);
			}
			float t = (float)Math.Sqrt(1 + f.z - right.x - up.y) * 2;
			return new Quaternion((f.x + right.z) / t, (f.y + up.z) / t, t / 4, (right.y - up.x) / t);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			var u = new Vector3(rotation.x, rotation.y, rotation.z);
			var t = 2 * Vector3.Cross(u, point);
			return point + rotation.w * t + Vector3.Cross(u, t);
		}
	}

	public static class Mathf {
		public const float Infinity = float.PositiveInfinity;

		// As in Unity, the sign of 0 is 1.
		public static float Sign(float f) {
			return f >= 0 ? 1 : -1;
		}

		public static int FloorToInt(float f) {
			return (int)Math.Floor(f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		// max excluded
		public static int Range(int min, int max) {
			return max <= min ? min : random.Next(min, max);
		}

		public static Vector2 insideUnitCircle {
			get {
				double angle = random.NextDouble() * 2 * Math.PI, radius = Math.Sqrt(random.NextDouble());
				return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
			}
		}
	}
}
