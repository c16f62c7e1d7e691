// Stand-in for Unity's Screen: the size of the screen the game would draw on.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}
}
