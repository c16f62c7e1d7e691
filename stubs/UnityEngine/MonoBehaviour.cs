// Stand-in for Unity's MonoBehaviour: the base of the game scripts, with Invoke and coroutines.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public void Invoke (string method_name, float time)
		{
			scene_host.invoke_later (this, method_name, Time.time + time);
		}

		public void StartCoroutine (IEnumerator routine)
		{
			scene_host.start_coroutine (this, routine);
		}

		public void StartCoroutine (string method_name)
		{
			System.Reflection.MethodInfo m = messages.find (GetType (), method_name, null);
			if (m != null)
				StartCoroutine ((IEnumerator)m.Invoke (this, null));
		}
	}
}
