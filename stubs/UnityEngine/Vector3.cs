// Stand-in for Unity's Vector3.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (0f, 0f, 0f); }
		}

		/// <summary>
		/// Internal here, so scripts cannot read it, unlike Unity, where magnitude is public.
		/// </summary>
		internal float magnitude {
			get { return (float)Math.Sqrt (x * x + y * y + z * z); }
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		/// <summary>
		/// Moves current towards target by at most max_distance_delta, never past it.
		/// </summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float max_distance_delta)
		{
			Vector3 d = target - current;
			float length = d.magnitude;
			if (length <= max_distance_delta || length == 0f)
				return target;
			return current + d * (max_distance_delta / length);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		/// <summary>
		/// Equal when closer than 1e-5, as Unity compares them.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b)
		{
			return (a - b).magnitude < 1e-5f;
		}

		public static bool operator != (Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			// Approximate here, as ==, unlike Unity, whose Equals compares each component exactly.
			return other is Vector3 && this == (Vector3)other;
		}

		public override int GetHashCode ()
		{
			return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode ();
		}

		public override string ToString ()
		{
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}
}
