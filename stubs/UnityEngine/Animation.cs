// Stand-in for Unity's legacy Animation: a clip plays until its length has passed at its speed.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		AnimationState playing;
		float started_at;

		public AnimationState this [string name] {
			get {
				AnimationState s;
				return states.TryGetValue (name, out s) ? s : null;
			}
		}

		public void AddClip (AnimationClip clip, string new_name)
		{
			states [new_name] = new AnimationState { clip = clip, name = new_name };
		}

		/// <summary>
		/// Ignores fade_length and switches at once, whereas Unity blends over that time.
		/// </summary>
		public void CrossFade (string name, float fade_length)
		{
			AnimationState s = this [name];
			if (s == null) {
				Debug.LogError ("The animation state " + name + " could not be played because it couldn't be found!");
				return;
			}
			playing = s;
			started_at = Time.time;
		}

		public bool IsPlaying (string name)
		{
			// Looping clips end here too, unlike in Unity.
			return playing != null && playing.name == name && Time.time < started_at + playing.clip.length / playing.speed;
		}

		public void Stop ()
		{
			playing = null;
		}
	}
}
