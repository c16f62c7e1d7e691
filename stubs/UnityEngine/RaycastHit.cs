// Stand-in for Unity's RaycastHit: what a ray hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}
}
