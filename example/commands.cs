/*
 * Turns one text line into one host action and returns the result as text: running frames,
 * messaging or animating a named object, reading or setting a saved int, listing an object's
 * components, reading a static value by path, or loading a scene. run dispatches on the first
 * word. The helpers below turn the remaining words into objects, and values back into text.
 * Missing words or unknown names throw rather than return text.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's commands, one a line: what a player's clicks, other objects' messages and the
/// engine's frames would do. Each returns its result as text.
/// </summary>
public static class commands
{
	/// <summary>
	/// Lets argument see non-public methods as well as public ones.
	/// </summary>
	const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	public static string run (string line)
	{
		string[] w = line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return string.Empty;
		switch (w [0]) {
		case "frames":
			// Each frame is 1/60 s, so "frames 60" moves Time.time on by about 1.
			for (int i = 0; i < int.Parse (w [1]); i++)
				scene_host.run_frame (1f / 60f);
			return "time " + Time.time.ToString ("F2", CultureInfo.InvariantCulture);
		case "call":
			GameObject target = object_named (w [1]);
			// The optional fourth word is converted to the receiving method's parameter type;
			// without it the message carries null.
			target.SendMessage (w [2], w.Length > 3 ? argument (target, w [2], w [3]) : null);
			return string.Empty;
		case "play":
			object_named (w [1]).GetComponent<Animator> ().Play (w [2]);
			return string.Empty;
		case "prefs":
			// With a value it stores first; the reply shows the stored int either way, 0 when
			// unset.
			if (w.Length > 2)
				PlayerPrefs.SetInt (w [1], int.Parse (w [2]));
			return w [1] + " = " + PlayerPrefs.GetInt (w [1]);
		case "show":
			return show (object_named (w [1]));
		case "get":
			return w [1] + " = " + describe (get (w [1]));
		case "load":
			// The engine shows the first frame before a player can click.
			scenes.load (w [1]);
			scene_host.run_frame (1f / 60f);
			return "loaded " + w [1];
		}
		return "unknown command " + w [0];
	}

	static GameObject object_named (string name)
	{
		GameObject g = scene_host.find (name);
		if (g == null)
			throw new ArgumentException ("no object named " + name);
		return g;
	}

	/// <summary>
	/// ARG read as the parameter of that method wants it: a number, a word, or an object whose
	/// component fits.
	/// </summary>
	static object argument (GameObject target, string method, string arg)
	{
		Type wanted = typeof(string);
		foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour> ()) {
			// When several components have a one-parameter method of that name, the last one's
			// type wins; with none the word stays a string.
			MethodInfo m = b.GetType ().GetMethods (any).FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == 1);
			if (m != null)
				wanted = m.GetParameters () [0].ParameterType;
		}
		if (wanted == typeof(int))
			return int.Parse (arg);
		if (wanted == typeof(float))
			return float.Parse (arg, CultureInfo.InvariantCulture);
		if (wanted == typeof(GameObject))
			return object_named (arg);
		if (typeof(Component).IsAssignableFrom (wanted))
			return object_named (arg).GetComponents<Component> ().FirstOrDefault (c => wanted.IsInstanceOfType (c));
		return arg;
	}

	static string show (GameObject g)
	{
		string text = g.name + ": active " + g.activeSelf + ", tag " + g.tag + ", position " + g.transform.position;
		// Skips the first component, and lists only public instance fields.
		foreach (Component c in g.GetComponents<Component> ().Skip (1)) {
			text += "\n  " + c.GetType ().Name + ":";
			if (c is Behaviour)
				text += " enabled=" + ((Behaviour)c).enabled;
			foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public))
				text += " " + f.Name + "=" + describe (f.GetValue (c));
		}
		return text;
	}

	/// <summary>
	/// TYPE.MEMBER, a static value of a game or engine type, then members of that value.
	/// </summary>
	static object get (string path)
	{
		string[] parts = path.Split ('.');
		// For example, "game_data.Instance.zoom" reads the static Instance, then its zoom field.
		Type type = typeof(game_data).Assembly.GetType (parts [0]) ?? typeof(GameObject).Assembly.GetType ("UnityEngine." + parts [0]);
		object value = null;
		for (int i = 1; i < parts.Length; i++) {
			Type t = i == 1 ? type : value.GetType ();
			BindingFlags flags = (i == 1 ? BindingFlags.Static : BindingFlags.Instance) | BindingFlags.Public;
			FieldInfo f = t.GetField (parts [i], flags);
			// A field is preferred over a property of the same name; a one-part path returns null.
			value = f != null ? f.GetValue (value) : t.GetProperty (parts [i], flags).GetValue (value);
		}
		return value;
	}

	static string describe (object value)
	{
		if (value == null)
			return "null";
		if (value is UnityEngine.Object)
			return ((UnityEngine.Object)value).name;
		if (value is float)
			return ((float)value).ToString (CultureInfo.InvariantCulture);
		// Strings are excluded although enumerable; an int array {1, 2} becomes "[1, 2]".
		if (value is IEnumerable && !(value is string))
			return "[" + string.Join (", ", ((IEnumerable)value).Cast<object> ().Select (describe)) + "]";
		return value.ToString ();
	}
}
