// Stand-in for Unity's Animator: its parameters, and the state that the host enters with Play,
// as the controller asset would.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController = new RuntimeAnimatorController ();
		public string state = string.Empty;
		public bool playback = true;
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		Dictionary<string, float> floats = new Dictionary<string, float> ();

		/// <summary>
		/// Takes any name, where Unity warns about a missing parameter.
		/// </summary>
		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}

		public bool GetBool (string name)
		{
			bool value;
			return bools.TryGetValue (name, out value) && value;
		}

		public void SetFloat (string name, float value)
		{
			floats [name] = value;
		}

		public float GetFloat (string name)
		{
			float value;
			return floats.TryGetValue (name, out value) ? value : 0f;
		}

		public void StopPlayback ()
		{
			playback = false;
		}

		public void StartPlayback ()
		{
			playback = true;
		}

		public void Play (string state_name)
		{
			state = state_name;
		}

		/// <summary>
		/// Ignores layer_index, so every layer reports the state last Played.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer_index)
		{
			return new AnimatorStateInfo (state);
		}
	}
}
