// Stand-in for Unity's NavMeshAgent: the scripts only declare one.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
	}
}
