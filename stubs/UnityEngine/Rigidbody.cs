// Stand-in for Unity's Rigidbody: its flags only, as nothing is simulated.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
	}
}
