// Stand-in for Unity's Quaternion: a rotation kept as its Euler angles.
namespace UnityEngine
{
	public struct Quaternion
	{
		internal Vector3 euler;

		public static Quaternion identity {
			get { return new Quaternion (); }
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			Quaternion q = new Quaternion ();
			q.euler = new Vector3 (x, y, z);
			return q;
		}
	}
}
