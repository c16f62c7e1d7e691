// Stand-in for Unity's RuntimeAnimatorController: the clips of an Animator's controller.
namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
	}
}
