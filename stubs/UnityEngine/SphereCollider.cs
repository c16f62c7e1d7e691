// Stand-in for Unity's SphereCollider: a sphere round the object's position, for rays.
namespace UnityEngine
{
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
	}
}
