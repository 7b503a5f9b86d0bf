using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Drives the game as the host does: scenes, frames and taps through Program.Command.</summary>
public static class Game {
	/// <summary>Loads a scene over the given saved values, then runs its first frames.</summary>
	public static void Start (string scene, params (string key, int value)[] saved) {
		PlayerPrefs.DeleteAll ();
		foreach (var s in saved) { PlayerPrefs.SetInt (s.key, s.value); }
		Time.timeScale = 1;
		Engine.hasQuit = false;
		Engine.log.Clear ();
		Scenes.Register ();
		Engine.Load (scene);
		Run ("wait 0.1");
	}

	public static void Run (string command) { Program.Command (command); }

	public static Drawn Drawn (string texture) { return GUI.drawn.FirstOrDefault (d => d.texture == texture); }

	public static void Tap (string texture) {
		Rect r = Drawn (texture).rect;
		Run ("click " + (int)(r.x + r.width / 2) + " " + (int)(r.y + r.height / 2));
	}

	/// <summary>A tap at a point of the game world.</summary>
	public static void Tap (Vector3 p) { Run ("click " + (int)(p.x * 100) + " " + (int)(Screen.height - p.y * 100)); }

	public static T Find<T> (string name) where T : class { return GameObject.Find (name).GetComponent<T> (); }

	public static bool Logged (string s) { return Engine.log.Contains (s); }

	public static int Count (string name) { return Engine.objects.Count (g => g.name == name); }
}
