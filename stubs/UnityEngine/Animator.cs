// Stand-in for the Unity engine's Animator: plays named states whose clip lengths and animation events the host
// gives (AddClip), returns to the default state when a state ends and sends the events with SendMessage.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName(string name) { return state != null && (name == state || name == "Base Layer." + state); }
	}

	public class Animator : Behaviour
	{
		internal class Clip
		{
			internal string state;
			internal float length;
			internal (float time, string function)[] events;
		}

		internal List<Clip> clips = new List<Clip>();
		string state;
		float time;
		bool fresh;
		int startFrame = -1, plays, lastFrame = -1;

		// Host: a state's clip length and events; the first clip added is the default state.
		public void AddClip(string state, float length, params (float time, string function)[] events)
		{
			clips.Add(new Clip { state = state, length = length, events = events });
		}

		// As in Unity, playing the state that is already playing goes on with it unless a normalized time is given.
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			if (stateName == state && float.IsNegativeInfinity(normalizedTime)) return;
			Clip c = Find(stateName);
			state = stateName;
			time = float.IsNegativeInfinity(normalizedTime) || c == null ? 0f : normalizedTime * c.length;
			fresh = true;
			startFrame = Time.frameCount;
			plays++;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { state = state };
		}

		Clip Find(string name) { return clips.Find(c => c.state == name); }

		void ToDefault()
		{
			state = clips.Count > 0 ? clips[0].state : null;
			time = 0f;
			fresh = true;
			startFrame = -1;
		}

		// Once a frame while enabled: time runs (from the frame after Play), the events passed are sent, and a
		// state that has run past its length gives way to the default state; the default state stops at its end.
		internal override void EngineUpdate()
		{
			// Re-activated or re-enabled after a pause: it starts over from the default state, unless a state was
			// played this frame.
			if (lastFrame >= 0 && lastFrame != Time.frameCount - 1 && startFrame != Time.frameCount) state = null;
			lastFrame = Time.frameCount;
			if (state == null)
			{
				if (clips.Count == 0) return;
				ToDefault();
			}
			Clip c = Find(state);
			float length = c == null ? 0f : c.length, from = time;
			bool inclusive = fresh;
			fresh = false;
			if (startFrame != Time.frameCount) time += Time.deltaTime;
			int p = plays;
			if (c != null)
				foreach (var e in c.events)
					if ((e.time > from || inclusive && e.time == from) && e.time <= time && e.time <= length)
					{
						gameObject.SendMessage(e.function, null, SendMessageOptions.DontRequireReceiver);
						if (plays != p || !enabled) return;
					}
			if (time <= length) return;
			if (c != null && clips.IndexOf(c) == 0) time = length;
			else ToDefault();
		}
	}
}
