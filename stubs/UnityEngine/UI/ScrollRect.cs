// Stand-in for Unity's UI ScrollRect: only its enabled flag is used.
namespace UnityEngine.UI
{
	public class ScrollRect : Behaviour
	{
	}
}
