// Stand-in for the Unity engine's immediate-mode GUI, textures and resources. Nothing is rendered:
// each label and button is recorded for the host's `show`, and a tap is taken by the first button that holds it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public enum TextAnchor { UpperLeft, MiddleLeft }

	public class GUIStyleState {
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState ();
		public GUIStyleState active = new GUIStyleState ();
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
	}

	/// <summary>A label or button as the last frame drew it, in screen pixels from the top-left.</summary>
	public class Drawn {
		public string kind, texture, text;
		public Rect rect;
		public override string ToString () {
			return string.Format ("{0} {1} \"{2}\" {3:0},{4:0} {5:0}x{6:0}", kind, texture ?? "-", text.Replace ("\n", "\\n"),
								  rect.x, rect.y, rect.width, rect.height);
		}
	}

	public static class GUI {
		public static Color backgroundColor;
		public static List<Drawn> drawn = new List<Drawn> ();
		internal static MonoBehaviour current;
		internal static bool isTapTaken;
		static Vector2 offset;
		static Rect? clip;

		/// <summary>Set by each behaviour in its OnGUI; the lowest runs first next frame, as the front.</summary>
		public static int depth { get { return current.depth; } set { current.depth = value; } }

		public static void Label (Rect position, string text, GUIStyle style) {
			Draw ("label", position, text, style);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			Drawn d = Draw ("button", position, text, style);
			Vector2 tap = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (d == null || !Input.isTapped || isTapTaken || !d.rect.Contains (tap)) { return false; }
			isTapTaken = true;
			return true;
		}

		/// <summary>Content is offset by the scroll position and clipped to the view; the position is clamped to the content.</summary>
		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontal, GUIStyle vertical) {
			scrollPosition.x = Math.Clamp (scrollPosition.x, 0, Math.Max (0, viewRect.width - position.width));
			scrollPosition.y = Math.Clamp (scrollPosition.y, 0, Math.Max (0, viewRect.height - position.height));
			clip = position;
			offset = new Vector2 (position.x - scrollPosition.x, position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView () {
			clip = null;
			offset = new Vector2 (0, 0);
		}

		static Drawn Draw (string kind, Rect r, string text, GUIStyle style) {
			r.x += offset.x;
			r.y += offset.y;
			if (clip.HasValue) {
				Rect c = clip.Value;
				float x0 = Math.Max (r.x, c.x), y0 = Math.Max (r.y, c.y);
				float x1 = Math.Min (r.x + r.width, c.x + c.width), y1 = Math.Min (r.y + r.height, c.y + c.height);
				if (x1 <= x0 || y1 <= y0) { return null; }
				r = new Rect (x0, y0, x1 - x0, y1 - y0);
			}
			Drawn d = new Drawn { kind = kind, texture = style?.normal.background?.name, text = text, rect = r };
			drawn.Add (d);
			return d;
		}
	}

	/// <summary>Blank pixels of the size that its PNG gives.</summary>
	public class Texture2D : Object {
		public int width, height;
		Color[] pixels;
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}
		public Color[] GetPixels () { return (Color[])pixels.Clone (); }
		public void SetPixels (Color[] colors) { pixels = (Color[])colors.Clone (); }
		/// <summary>Unity uploads the pixels to the graphics card here; there is none.</summary>
		public void Apply () { }
	}

	public static class Resources {
		/// <summary>A Texture2D from Resources/name.png beside the program, null where there is no such file.</summary>
		public static Object Load (string name) {
			string path = Path.Combine (AppContext.BaseDirectory, "Resources", name + ".png");
			if (!File.Exists (path)) { return null; }
			byte[] png = File.ReadAllBytes (path);
			return new Texture2D (BigEndian (png, 16), BigEndian (png, 20)) { name = name };
		}

		static int BigEndian (byte[] b, int i) {
			return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
		}
	}
}
