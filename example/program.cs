using System;
using UnityEngine;

/// <summary>
/// The start: loads the menu or the mission scene, then reads commands from standard input, one
/// a line (see commands), and prints what each gives beside what the scripts log.
/// </summary>
public static class program
{
	public static void Main (string[] args)
	{
		UnityEngine.Random.InitState (1);
		Console.WriteLine (commands.run ("load " + (args.Length > 0 ? args [0] : "menu")));
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				string result = commands.run (line);
				if (result.Length > 0)
					Console.WriteLine (result);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}
}
