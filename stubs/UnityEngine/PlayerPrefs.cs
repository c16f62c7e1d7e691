// Stand-in for Unity's PlayerPrefs: saved values, kept in memory for as long as the program runs.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return GetInt (key, 0);
		}

		public static int GetInt (string key, int default_value)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : default_value;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static bool HasKey (string key)
		{
			return ints.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}
}
