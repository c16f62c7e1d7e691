// Stand-in for Unity's Transform. Positions are kept in world space; moving an object moves its
// children by the same amount. Rotations are kept as Euler angles.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Vector3 world_position;
		Transform parent_transform;
		internal List<Transform> children = new List<Transform> ();
		/// <summary>
		/// Setting it turns no child here, unlike Unity, where children turn with their parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get { return world_position; }
			set {
				Vector3 moved = value - world_position;
				world_position = value;
				foreach (Transform child in children)
					child.position = child.position + moved;
			}
		}

		public Transform parent {
			get { return parent_transform; }
			set {
				bool was_active = gameObject.active_in_hierarchy;
				if (parent_transform != null)
					parent_transform.children.Remove (this);
				parent_transform = value;
				if (value != null)
					value.children.Add (this);
				if (was_active != gameObject.active_in_hierarchy)
					scene_host.refresh (gameObject, true);
			}
		}

		public Transform root {
			get { return parent_transform == null ? this : parent_transform.root; }
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		public void LookAt (Vector3 point)
		{
			Vector3 d = point - world_position;
			if (d == Vector3.zero)
				return;
			float yaw = (float)(Math.Atan2 (d.x, d.z) * 180.0 / Math.PI);
			float pitch = (float)(-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * 180.0 / Math.PI);
			rotation = Quaternion.Euler (pitch, yaw, 0f);
		}
	}
}
