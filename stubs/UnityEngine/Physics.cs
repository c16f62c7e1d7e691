// Stand-in for Unity's Physics: rays cast against sphere colliders. Nothing is simulated.
using System;

namespace UnityEngine
{
	public static class Physics
	{
		/// <summary>
		/// The nearest sphere collider, on an active object in a layer of layerMask, that the ray
		/// enters within maxDistance.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			Vector3 d = direction * (1f / direction.magnitude);
			bool found = false;
			foreach (GameObject g in scene_host.active_objects ()) {
				SphereCollider s = g.GetComponent<SphereCollider> ();
				if (s == null || (layerMask & (1 << g.layer)) == 0)
					continue;
				Vector3 to_centre = g.transform.position + s.center - origin;
				float along = to_centre.x * d.x + to_centre.y * d.y + to_centre.z * d.z;
				float miss = to_centre.x * to_centre.x + to_centre.y * to_centre.y + to_centre.z * to_centre.z - along * along;
				if (miss > s.radius * s.radius)
					continue;
				float entry = along - (float)Math.Sqrt (s.radius * s.radius - miss);
				if (entry < 0f || entry > maxDistance || (found && entry >= hitInfo.distance))
					continue;
				found = true;
				hitInfo.transform = g.transform;
				hitInfo.distance = entry;
			}
			return found;
		}
	}
}
