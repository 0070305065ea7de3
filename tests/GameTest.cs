using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state and the scripts' singletons are static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run of the example's scenes, with the console captured and a fixed random seed.
/// </summary>
public abstract class GameTest : IDisposable {
	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected GameTest () {
		Console.SetOut (output);
		Engine.Reset ();
		AudioControl.enablesound = true;
		UnityEngine.Random.InitState (7);
	}
	public void Dispose () { Console.SetOut (console); }

	protected string Out { get { return output.ToString (); } }
	protected void ClearOut () { output.GetStringBuilder ().Clear (); }
	protected static void Load (string scene) { Scenes.Start (scene); }
	protected static GameObject[] Named (string name) { return Engine.ActiveObjects.Where (o => o.name == name).ToArray (); }
	protected static string Clip (Component c) { return c.GetComponent<Animator> ().clip.name; }
	protected static float Fill (Component bar) { return bar.GetComponent<UISprite> ().fillAmount; }
	protected static void Press (KeyCode key) {
		Engine.Hold (key);
		Engine.Step ();
		Engine.Release (key);
		Engine.Step ();
	}
	/// <summary>
	/// An enemy from the level's template, placed beside the player and started.
	/// </summary>
	protected static EnemyControl Enemy (float dx, float dy = 0) {
		Vector3 at = PlayerControl.Instance.transform.position + new Vector3 (dx, dy);
		GameObject enemy = UnityEngine.Object.Instantiate (GameManager.Instance.map.Enemy, at, Quaternion.identity);
		Engine.Step ();
		return enemy.GetComponent<EnemyControl> ();
	}
}
