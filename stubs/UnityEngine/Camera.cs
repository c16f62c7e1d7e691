// Stand-in for Unity's Camera: a field of view and rays through the screen.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>
		/// The first active, enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return scene_host.active_objects ().Where (g => g.tag == "MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled); }
		}

		/// <summary>
		/// A ray from the camera through a screen point, by the vertical field of view.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			float half = (float)Math.Tan (fieldOfView * Math.PI / 360.0);
			float across = (position.x / Screen.width * 2f - 1f) * half * Screen.width / Screen.height;
			float up = (position.y / Screen.height * 2f - 1f) * half;
			Transform t = transform;
			return new Ray (t.position, local_to_world (t.rotation, new Vector3 (across, up, 1f)));
		}

		static Vector3 local_to_world (Quaternion rotation, Vector3 v)
		{
			double pitch = rotation.euler.x * Math.PI / 180.0, yaw = rotation.euler.y * Math.PI / 180.0;
			double y1 = v.y * Math.Cos (pitch) - v.z * Math.Sin (pitch);
			double z1 = v.y * Math.Sin (pitch) + v.z * Math.Cos (pitch);
			return new Vector3 ((float)(v.x * Math.Cos (yaw) + z1 * Math.Sin (yaw)), (float)y1, (float)(-v.x * Math.Sin (yaw) + z1 * Math.Cos (yaw)));
		}
	}
}
