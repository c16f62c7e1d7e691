// Stand-in for Unity's AnimationState: one clip of a legacy Animation and its speed.
namespace UnityEngine
{
	public class AnimationState
	{
		public float speed = 1f;
		internal AnimationClip clip;
		internal string name;
	}
}
