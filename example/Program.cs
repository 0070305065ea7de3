// The start: does the engine's part for the game's scripts. It loads the first scene (argument: index or name, 0 by default),
// then runs frames and takes commands, one a line: wait S, hold KEY, release KEY, press KEY, click NAME, look.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

static class Program {
	static void Main (string[] args) {
		Scenes.Start (args.Length > 0 ? args[0] : "0");
		string line;
		KeyCode key;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Trim ().Split (' ', 2);
			string arg = words.Length > 1 ? words[1].Trim () : "";
			switch (words[0]) {
			case "wait": Engine.Run (float.Parse (arg, CultureInfo.InvariantCulture)); break;
			case "hold": if (Key (arg, out key)) Engine.Hold (key); break;
			case "release": if (Key (arg, out key)) Engine.Release (key); break;
			case "press":
				if (!Key (arg, out key)) break;
				Engine.Hold (key);
				Engine.Step ();
				Engine.Release (key);
				Engine.Step ();
				break;
			case "click": Click (arg); break;
			case "look": Look (); break;
			case "": break;
			default: Console.WriteLine ("commands: wait S, hold KEY, release KEY, press KEY, click NAME, look"); break;
			}
		}
	}

	/// <summary>
	/// The key of that name, with or without "Arrow"; an unknown name is told, not taken for another key.
	/// </summary>
	static bool Key (string name, out KeyCode key) {
		if (Enum.TryParse (name, true, out key) || Enum.TryParse (name + "Arrow", true, out key)) return true;
		Console.WriteLine ("keys: " + string.Join (", ", Enum.GetNames<KeyCode> ()));
		return false;
	}

	/// <summary>
	/// As a button would: the public method of that name on the first active script that has one, then a frame.
	/// </summary>
	static void Click (string name) {
		foreach (GameObject go in Engine.ActiveObjects)
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour> ()) {
				MethodInfo method = script.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (method == null) continue;
				method.Invoke (script, null);
				Engine.Step ();
				return;
			}
		Console.WriteLine ("nothing active to click has " + name);
	}

	static void Look () {
		Console.WriteLine ("scene " + Engine.scenes[Application.loadedLevel].name + (Time.timeScale == 0 ? ", paused" : ""));
		foreach (GameObject go in Engine.ActiveObjects) {
			string text = "  " + go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) text = "  " + text;
			text += " " + (Vector2)go.transform.position;
			if (go.transform.eulerAngles.y == 180) text += " turned";
			Animator animator = go.GetComponent<Animator> ();
			if (animator != null && animator.clip != null) text += " clip " + animator.clip.name;
			if (animator != null) foreach (var p in animator.parameters) text += " " + p.Key + "=" + p.Value;
			UISprite sprite = go.GetComponent<UISprite> ();
			if (sprite != null) text += string.Format (CultureInfo.InvariantCulture, " fill {0:0.00} sprite {1}", sprite.fillAmount, sprite.spriteName);
			Console.WriteLine (text);
		}
	}
}
