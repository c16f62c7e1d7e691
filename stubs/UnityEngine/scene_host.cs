// Part of the Unity stand-in: the engine's own side, which no script calls. It holds the scene,
// runs the lifecycle as Unity does, and gives the example and the tests three host calls: load a
// scene built in code, run one frame, and clear the scene, the clock and the saved values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class scene_host
	{
		class invoke_entry
		{
			public MonoBehaviour target;
			public string name;
			public float at;
		}

		class coroutine_entry
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float at;
			public int after_frame;
		}

		static List<GameObject> objects = new List<GameObject> ();
		static List<invoke_entry> invokes = new List<invoke_entry> ();
		static List<coroutine_entry> coroutines = new List<coroutine_entry> ();
		static List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>> ();
		static bool loading;
		static int frame_count;

		/// <summary>
		/// Runs build, which creates the scene's objects and wires their fields, with Awake and
		/// OnEnable held back; then runs them object by object in creation order, as a scene
		/// file's load does. The objects of the scene before go.
		/// </summary>
		public static void load_scene (Action build)
		{
			objects.Clear ();
			invokes.Clear ();
			coroutines.Clear ();
			destroys.Clear ();
			loading = true;
			try {
				build ();
			} finally {
				loading = false;
			}
			foreach (GameObject g in objects.ToArray ()) {
				g.released = true;
				refresh (g, false);
			}
		}

		/// <summary>
		/// One frame of that length: Starts, Updates, due Invokes, coroutines, then due Destroys.
		/// </summary>
		public static void run_frame (float seconds)
		{
			frame_count++;
			Time.deltaTime = seconds;
			Time.time += seconds;
			List<MonoBehaviour> running = objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().Where (b => b.live).ToList ();
			foreach (MonoBehaviour b in running) {
				if (b.live && !b.started) {
					b.started = true;
					messages.call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in running) {
				if (b.live)
					messages.call (b, "Update");
			}
			foreach (invoke_entry e in invokes.Where (e => e.at <= Time.time).OrderBy (e => e.at).ToList ()) {
				invokes.Remove (e);
				if (e.target.gameObject.active_in_hierarchy)
					messages.call (e.target, e.name);
			}
			foreach (coroutine_entry c in coroutines.ToList ()) {
				if (c.after_frame < frame_count && c.at <= Time.time) {
					coroutines.Remove (c);
					step (c);
				}
			}
			foreach (KeyValuePair<GameObject, float> d in destroys.Where (d => d.Value <= Time.time).ToList ()) {
				destroys.Remove (d);
				destroy (d.Key);
			}
		}

		public static void clear ()
		{
			load_scene (() => { });
			Time.time = 0f;
			Time.deltaTime = 0f;
			frame_count = 0;
			PlayerPrefs.DeleteAll ();
			messages.reported.Clear ();
		}

		/// <summary>
		/// The first object of that name in the scene, active or not.
		/// </summary>
		public static GameObject find (string name)
		{
			return objects.FirstOrDefault (g => g.name == name);
		}

		internal static void add (GameObject g)
		{
			g.released = !loading;
			objects.Add (g);
		}

		internal static GameObject[] active_objects ()
		{
			return objects.Where (g => g.released && g.active_in_hierarchy).ToArray ();
		}

		/// <summary>
		/// Brings the scripts of g (and of its children) in line with its state: Awake once when
		/// first active, disabled ones too; OnEnable and OnDisable when they start or stop being
		/// active and enabled.
		/// </summary>
		internal static void refresh (GameObject g, bool children)
		{
			if (g == null || !g.released)
				return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (!b.awoken && g.active_in_hierarchy) {
					b.awoken = true;
					messages.call (b, "Awake");
				}
				bool live = b.awoken && b.enabled && g.active_in_hierarchy;
				if (live && !b.live) {
					b.live = true;
					messages.call (b, "OnEnable");
				} else if (!live && b.live) {
					b.live = false;
					messages.call (b, "OnDisable");
				}
			}
			if (children) {
				foreach (Transform t in g.transform.children.ToArray ())
					refresh (t.gameObject, true);
			}
		}

		internal static void invoke_later (MonoBehaviour target, string name, float at)
		{
			invokes.Add (new invoke_entry { target = target, name = name, at = at });
		}

		internal static void start_coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			step (new coroutine_entry { owner = owner, routine = routine });
		}

		static void step (coroutine_entry c)
		{
			if (!c.owner.gameObject.active_in_hierarchy)
				return;
			try {
				if (!c.routine.MoveNext ())
					return;
			} catch (Exception e) {
				Debug.LogError (e.GetType ().Name + ": " + e.Message);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.at = Time.time + (wait == null ? 0f : wait.seconds);
			c.after_frame = frame_count;
			coroutines.Add (c);
		}

		internal static void destroy_later (GameObject g, float at)
		{
			if (g != null)
				destroys.Add (new KeyValuePair<GameObject, float> (g, at));
		}

		static void destroy (GameObject g)
		{
			if (g.destroyed)
				return;
			g.destroyed = true;
			refresh (g, true);
			foreach (Transform t in g.transform.children.ToArray ())
				destroy (t.gameObject);
			objects.Remove (g);
		}

		/// <summary>
		/// Copies source, its children and their components; fields that point into source are
		/// pointed at the copies. Awake and OnEnable wait until the copy is whole.
		/// </summary>
		internal static GameObject clone (GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			List<GameObject> made = new List<GameObject> ();
			bool was_loading = loading;
			loading = true;
			GameObject copy = copy_tree (source, null, position - source.transform.position, map, made);
			loading = was_loading;
			copy.name = source.name + "(Clone)";
			copy.transform.rotation = rotation;
			foreach (Component c in made.SelectMany (g => g.components)) {
				for (Type t = c.GetType (); t != typeof(Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue (c);
						Object target;
						if (value is Object && map.TryGetValue ((Object)value, out target)) {
							f.SetValue (c, target);
						} else if (value is Object[]) {
							Array list = (Array)((Array)value).Clone ();
							for (int i = 0; i < list.Length; i++) {
								if (list.GetValue (i) is Object && map.TryGetValue ((Object)list.GetValue (i), out target))
									list.SetValue (target, i);
							}
							f.SetValue (c, list);
						}
					}
				}
			}
			foreach (GameObject g in made)
				g.released = !loading;
			refresh (copy, true);
			return copy;
		}

		static GameObject copy_tree (GameObject source, Transform parent, Vector3 offset, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject copy = new GameObject (source.name);
			made.Add (copy);
			map [source] = copy;
			map [source.transform] = copy.transform;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.active_self = source.active_self;
			copy.transform.position = source.transform.position + offset;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.parent = parent;
			foreach (Component c in source.components.Skip (1)) {
				Component k = c.copy ();
				k.gameObject = copy;
				MonoBehaviour b = k as MonoBehaviour;
				if (b != null)
					b.awoken = b.live = b.started = false;
				copy.components.Add (k);
				map [c] = k;
			}
			foreach (Transform child in source.transform.children.ToArray ())
				copy_tree (child.gameObject, copy.transform, offset, map, made);
			return copy;
		}
	}
}
