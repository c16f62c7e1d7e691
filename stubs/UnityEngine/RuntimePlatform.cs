// Stand-in for Unity's RuntimePlatform: the two that the scripts ask for, and the one this runs as.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer,
		LinuxPlayer
	}
}
