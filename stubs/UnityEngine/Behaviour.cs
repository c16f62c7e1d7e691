// Stand-in for Unity's Behaviour: a component that can be switched on and off.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool enabled_flag = true;

		public bool enabled {
			get { return enabled_flag; }
			set {
				if (enabled_flag == value)
					return;
				enabled_flag = value;
				scene_host.refresh (gameObject, false);
			}
		}
	}
}
