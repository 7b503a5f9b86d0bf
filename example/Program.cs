// The host: does the Unity engine's part for the game's scripts. It loads SceneMain, then reads
// commands from standard input until their end or Application.Quit:
//   wait S             S seconds of frames
//   click X Y          a tap at X,Y, screen pixels from the top-left
//   drag X1 Y1 X2 Y2   press, move over 10 frames, release
//   key escape         Escape for one frame
//   show               what the last frame drew, then each object with an enabled renderer
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main () {
		Engine.isEchoing = true;
		Scenes.Register ();
		Engine.Load ("SceneMain");
		string line;
		while (!Engine.hasQuit && (line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	public static void Command (string line) {
		string[] a = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float[] n = a.Skip (1).Select (s => float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray ();
		switch (a.FirstOrDefault ()) {
		case "wait":
			Frames ((int)Math.Round (n[0] * 30));
			break;
		case "click":
			Press (n[0], n[1], true, true);
			Frames (1);
			Input.isHeld = false;
			break;
		case "drag":
			for (int i = 0; i <= 10; i++) {
				Press (n[0] + (n[2] - n[0]) * i / 10, n[1] + (n[3] - n[1]) * i / 10, i == 0, false);
				Frames (1);
			}
			Input.isHeld = false;
			Frames (1);
			break;
		case "key":
			Input.keys.Add (Enum.Parse<KeyCode> (a[1], true));
			Frames (1);
			break;
		case "show":
			Show ();
			break;
		case null:
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	static void Press (float x, float y, bool isPressed, bool isTapped) {
		Input.mousePosition = new Vector3 (x, Screen.height - y, 0);
		Input.isHeld = true;
		Input.isPressed = isPressed;
		Input.isTapped = isTapped;
	}

	static void Frames (int count) {
		for (int i = 0; i < count && !Engine.hasQuit; i++) {
			Engine.Frame ();
		}
	}

	/// <summary>Positions in the game world, 100 pixels to a unit from the bottom-left, are printed in top-left pixels.</summary>
	static void Show () {
		foreach (Drawn d in GUI.drawn) {
			Console.WriteLine (d);
		}
		foreach (GameObject g in Engine.objects) {
			Renderer r = g.GetComponent<Renderer> ();
			if (g.activeSelf && r != null && r.enabled) {
				Console.WriteLine ("object {0} {1:0},{2:0}", g.name, g.transform.position.x * 100, Screen.height - g.transform.position.y * 100);
			}
		}
	}
}
