// Stand-in for Unity's HideInInspector attribute: marks a field the editor does not show.
namespace UnityEngine
{
	[System.AttributeUsage (System.AttributeTargets.Field)]
	public class HideInInspector : System.Attribute
	{
	}
}
