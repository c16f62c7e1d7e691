// Stand-in for Unity's Random.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static void InitState (int seed)
		{
			generator = new System.Random (seed);
		}

		/// <summary>
		/// max is excluded; min comes back when max is not above it.
		/// </summary>
		public static int Range (int min, int max)
		{
			return max <= min ? min : generator.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float)generator.NextDouble () * (max - min);
		}
	}
}
