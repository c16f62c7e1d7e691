// Stand-in for Unity's Application: the platform this runs as, which a test may set.
namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	}
}
