// Stand-in for Unity's AnimatorStateInfo: which state a layer is in.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		string state;

		internal AnimatorStateInfo (string state)
		{
			this.state = state;
		}

		public bool IsName (string name)
		{
			return name == state;
		}
	}
}
