// Stand-in for Unity's UnityEngine.Object: names, cloning, destroying and finding scene objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Clones a GameObject with its children and components. References inside the clone point
		/// into the clone, the clone has no parent, and Awake and OnEnable run inside this call.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return scene_host.clone (original as GameObject, position, rotation) as T;
		}

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0f);
		}

		/// <summary>
		/// The object goes at the end of the first frame that ends t seconds from now or later.
		/// </summary>
		public static void Destroy (Object obj, float t)
		{
			scene_host.destroy_later (obj as GameObject, Time.time + t);
		}

		/// <summary>
		/// Components of that type on active objects. The array is made of that element type.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			List<Component> found = new List<Component> ();
			foreach (GameObject g in scene_host.active_objects ()) {
				foreach (Component c in g.components) {
					if (type.IsInstanceOfType (c))
						found.Add (c);
				}
			}
			Object[] result = (Object[])Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result [i] = found [i];
			return result;
		}
	}
}
