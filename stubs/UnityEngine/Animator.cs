// Stand-in for the Unity engine's Animator: plays named clips on scaled time and sends their events to the object's scripts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class AnimationEvent {
		public float time;
		public string functionName;
	}

	public class AnimationClip {
		public string name;
		public float length;
		public bool isLooping;
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	public class Animator : Component {
		/// <summary>
		/// The clips the object can play, by name: the asset data the start hands over.
		/// </summary>
		public Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip> ();
		public Dictionary<string, float> parameters = new Dictionary<string, float> ();
		public AnimationClip clip { get; private set; }
		float time;
		int nextEvent, plays;

		internal override Component Copy () {
			Animator copy = (Animator)base.Copy ();
			copy.parameters = new Dictionary<string, float> (parameters);
			return copy;
		}
		public void Play (string stateName, int layer) { Play (stateName, layer, 0); }
		public void Play (string stateName, int layer, float normalizedTime) {
			if (!clips.TryGetValue (stateName, out AnimationClip next)) {
				Debug.Log ("Animator.GotoState: State could not be found: " + stateName);
				return;
			}
			clip = next;
			time = normalizedTime * clip.length;
			nextEvent = 0;
			plays++;
		}
		public void SetFloat (string name, float value) { parameters[name] = value; }

		/// <summary>
		/// Starts the first clip, the default state, if none plays; moves the clip on by a frame and sends each event it passes; a looping clip starts again at its end.
		/// </summary>
		internal void Advance () {
			if (clip == null) {
				if (clips.Count == 0) return;
				Play (clips.Keys.First (), 0);
			}
			time += Time.deltaTime;
			int playing = plays;
			while (nextEvent < clip.events.Length && clip.events[nextEvent].time <= time) {
				gameObject.SendMessage (clip.events[nextEvent++].functionName);
				if (plays != playing || gameObject.destroyed) return;
			}
			if (clip.isLooping && time >= clip.length) {
				time -= clip.length;
				nextEvent = 0;
			}
		}
	}
}
