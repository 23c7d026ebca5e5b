// Stand-in for the Unity engine's maths (UnityEngine): Vector3, Quaternion, Matrix4x4 and Mathf,
// built on System.Numerics, with Unity's conventions.
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public static readonly Vector3 forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		internal N.Quaternion q;
		const double degrees = 180 / Math.PI;

		//Unity's order: turns about z, then x, then y
		public static Quaternion Euler(Vector3 euler) {
			return new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll((float)(euler.y / degrees), (float)(euler.x / degrees), (float)(euler.z / degrees)) };
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			return new Quaternion { q = N.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0, 1)) };
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			N.Vector3 v = N.Vector3.Transform(point.n, rotation.q);
			return new Vector3(v.X, v.Y, v.Z);
		}

		//Degrees from 0 to 360, read back from the turned axes in the same order as Euler
		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
				return new Vector3(Angle(Math.Asin(Math.Clamp(-f.y, -1, 1))), Angle(Math.Atan2(f.x, f.z)), Angle(Math.Atan2(r.y, u.y)));
			}
		}

		static float Angle(double radians) {
			return (float)((radians * degrees + 360) % 360);
		}
	}

	public struct Matrix4x4 {
		//System.Numerics keeps rows where Unity keeps columns, so products run the other way
		internal N.Matrix4x4 m;

		public static Matrix4x4 Scale(Vector3 scale) { return new Matrix4x4 { m = N.Matrix4x4.CreateScale(scale.n) }; }
		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) { return new Matrix4x4 { m = b.m * a.m }; }
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) {
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}

		//Equal within a millionth of the larger value
		public static bool Approximately(float a, float b) {
			return Math.Abs(a - b) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), 1e-44f);
		}

		public static float MoveTowards(float current, float target, float maxDelta) {
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}

		public static int RoundToInt(float f) {
			return (int)Math.Round(f);
		}
	}
}
