// Stand-in for Unity's UI Image: how much of it is filled.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1f;
	}
}
