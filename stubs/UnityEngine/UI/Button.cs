// Stand-in for Unity's UI Button: it is clicked by a message from the host, so it only holds its
// enabled flag.
namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
	}
}
