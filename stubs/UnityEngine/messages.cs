// Part of the Unity stand-in: finds and calls the methods that messages, Invoke and the lifecycle
// name, and logs what Unity logs when nothing receives a message or a script throws.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class messages
	{
		const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		internal static HashSet<string> reported = new HashSet<string> ();

		/// <summary>
		/// A method of that name taking nothing, or one parameter that fits the value.
		/// </summary>
		internal static MethodInfo find (Type type, string name, object value)
		{
			for (Type t = type; t != null && t.Assembly != typeof(messages).Assembly; t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods (all)) {
					if (m.Name != name)
						continue;
					ParameterInfo[] p = m.GetParameters ();
					if (p.Length == 0 || (p.Length == 1 && (value == null ? !p [0].ParameterType.IsValueType : p [0].ParameterType.IsInstanceOfType (value))))
						return m;
				}
			}
			return null;
		}

		internal static void call (object target, MethodInfo m, object value)
		{
			try {
				m.Invoke (target, m.GetParameters ().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				string where = (e.InnerException.StackTrace ?? string.Empty).Split ('\n') [0].Trim ();
				Debug.LogError (e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " " + where);
			}
		}

		internal static void call (MonoBehaviour target, string name)
		{
			MethodInfo m = find (target.GetType (), name, null);
			if (m != null)
				call (target, m, null);
		}

		internal static void no_receiver (string name)
		{
			if (reported.Add (name))
				Debug.LogError ("SendMessage " + name + " has no receiver!");
		}
	}
}
