// Stand-in for Unity's Debug: the log goes to standard output.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			System.Console.WriteLine (message);
		}
	}
}
