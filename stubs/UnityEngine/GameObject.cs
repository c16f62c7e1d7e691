// Stand-in for Unity's GameObject: components, active flag, tags, messages and look-ups.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted, whereas Unity throws when the tag is not defined in the Tag
		/// Manager.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		internal List<Component> components = new List<Component> ();
		internal bool active_self = true;
		internal bool released;
		internal bool destroyed;

		public GameObject (string name)
		{
			this.name = name;
			Transform t = new Transform ();
			t.gameObject = this;
			components.Add (t);
			scene_host.add (this);
		}

		public Transform transform {
			get { return (Transform)components [0]; }
		}

		public bool activeSelf {
			get { return active_self; }
		}

		internal bool active_in_hierarchy {
			get { return active_self && !destroyed && (transform.parent == null || transform.parent.gameObject.active_in_hierarchy); }
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			scene_host.refresh (this, false);
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>
		/// Also searches inactive objects, while Unity returns only components on active
		/// GameObjects by default.
		/// </summary>
		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (found != null)
					return found;
			}
			return default (T);
		}

		public void SetActive (bool value)
		{
			if (active_self == value)
				return;
			active_self = value;
			scene_host.refresh (this, true);
		}

		public void SendMessage (string method_name)
		{
			SendMessage (method_name, null);
		}

		/// <summary>
		/// Calls the method of that name, of any visibility, on every component that has it,
		/// disabled ones too. An inactive object receives nothing.
		/// </summary>
		public void SendMessage (string method_name, object value)
		{
			bool received = false;
			if (active_in_hierarchy) {
				foreach (Component c in components.ToArray ()) {
					System.Reflection.MethodInfo m = messages.find (c.GetType (), method_name, value);
					if (m != null) {
						received = true;
						messages.call (c, m, value);
					}
				}
			}
			if (!received)
				messages.no_receiver (method_name);
		}

		public static GameObject Find (string name)
		{
			return scene_host.active_objects ().FirstOrDefault (g => g.name == name);
		}

		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return scene_host.active_objects ().FirstOrDefault (g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return scene_host.active_objects ().Where (g => g.tag == tag).ToArray ();
		}
	}
}
