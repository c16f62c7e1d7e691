// Stand-in for Unity's Time: the clock that scene_host advances a frame at a time.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}
}
