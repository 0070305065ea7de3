// Stand-in for LeanTween: value() alone, tweening a float linearly on scaled time, once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LeanTween {
	class Tween {
		public GameObject owner;
		public Action<float> onUpdate;
		public float from, to, time, passed;
	}
	static readonly List<Tween> tweens = new List<Tween> ();

	static LeanTween () { Engine.frame += Update; }

	/// <summary>
	/// Calls back each frame over time seconds and ends on to exactly; a tween whose object is destroyed stops.
	/// </summary>
	public static void value (GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) {
		tweens.Add (new Tween { owner = gameObject, onUpdate = callOnUpdate, from = from, to = to, time = time });
	}
	static void Update () {
		foreach (Tween t in tweens.ToArray ()) {
			t.passed += Time.deltaTime;
			bool done = t.passed >= t.time;
			if (done || t.owner.destroyed) tweens.Remove (t);
			if (!t.owner.destroyed) t.onUpdate (done ? t.to : t.from + (t.to - t.from) * t.passed / t.time);
		}
	}
}
