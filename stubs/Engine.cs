// Stand-in for the Unity engine, which cannot be had here: its objects and components, scene loading
// and the frame loop (Awake, Start, Update, OnGUI, Invoke), which the host drives frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static void Destroy (Object o) {
			Engine.dead.Add ((GameObject)o);
		}

		/// <summary>Clones an object and its components' fields; the clone is active and awake at once.</summary>
		public static Object Instantiate (Object original) {
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			GameObject g = new GameObject (src.name + "(Clone)");
			g.transform.position = src.transform.position;
			g.transform.eulerAngles = src.transform.eulerAngles;
			foreach (Component c in src.components.Skip (1)) {
				Component k = (Component)c.MemberwiseClone ();
				k.gameObject = g;
				g.components.Add (k);
			}
			Engine.Wake (g);
			return original is GameObject ? g : g.components[src.components.IndexOf ((Component)original)];
		}
	}

	public class GameObject : Object {
		public List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf = true;
		public bool isDestroyed;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : class {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value) {
			activeSelf = value;
			if (value && !Engine.isBuilding) { Engine.Wake (this); }
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (g => g.activeSelf && g.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public bool useGUILayout;
		internal bool isAwake, isStarted;
		internal int depth;

		/// <summary>Calls the named method after the delay, in game time.</summary>
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add (new Tuple<float, MonoBehaviour, string> (Time.time + time, this, methodName));
		}

		/// <summary>Calls off this behaviour's pending Invokes of the named method.</summary>
		public void CancelInvoke (string methodName) {
			Engine.invokes.RemoveAll (i => i.Item2 == this && i.Item3 == methodName);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {
		public Color color = new Color (1, 1, 1, 1);
	}

	/// <summary>No sound: each Play is logged with its object's name.</summary>
	public class AudioSource : Behaviour {
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public bool isPlaying;
		public void Play () { isPlaying = true; Engine.Log ("play " + name); }
		public void Pause () { isPlaying = false; }
		public void Stop () { isPlaying = false; }
	}

	public class Camera {
		public static Camera main = new Camera ();
		/// <summary>The game world has 100 screen pixels to a unit, its origin at the screen's bottom-left.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 p) { return new Vector3 (p.x / 100, p.y / 100, p.z); }
	}

	public static class Application {
		public static void LoadLevel (string name) { Engine.levelToLoad = name; }
		public static void Quit () { Engine.Log ("Quit"); Engine.hasQuit = true; }
	}

	public static class Screen {
		public static int width = 1366;
		public static int height = 768;
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	/// <summary>Set by the host for each frame; mousePosition counts from the bottom-left.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool isHeld, isPressed, isTapped;
		public static List<KeyCode> keys = new List<KeyCode> ();
		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }
		public static bool GetMouseButton (int button) { return isHeld; }
		public static bool GetMouseButtonDown (int button) { return isPressed; }
	}

	/// <summary>The frame loop, scene loading and the log that the host prints.</summary>
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<string> log = new List<string> ();
		public static bool isEchoing, isBuilding, hasQuit;
		internal static List<GameObject> dead = new List<GameObject> ();
		internal static List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>> ();
		internal static string levelToLoad;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		public static void Log (string s) {
			log.Add (s);
			if (isEchoing) { Console.WriteLine (s); }
		}

		/// <summary>Every object goes and the scene's builder runs; then Awake on every active component.</summary>
		public static void Load (string name) {
			Log ("load " + name);
			objects.Clear ();
			invokes.Clear ();
			isBuilding = true;
			scenes[name] ();
			isBuilding = false;
			foreach (GameObject g in objects.ToList ()) {
				if (g.activeSelf) { Wake (g); }
			}
		}

		internal static void Wake (GameObject g) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ()) {
				if (!b.isAwake) { b.isAwake = true; Send (b, "Awake"); }
			}
		}

		/// <summary>Finds a message on the most derived class that declares it, public or not.</summary>
		static void Send (MonoBehaviour b, string message) {
			string key = b.GetType ().FullName + "." + message;
			if (!methods.TryGetValue (key, out MethodInfo m)) {
				for (Type t = b.GetType (); m == null && t != typeof (MonoBehaviour); t = t.BaseType) {
					m = t.GetMethod (message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
									 null, Type.EmptyTypes, null);
				}
				methods[key] = m;
			}
			m?.Invoke (b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		static bool IsLive (MonoBehaviour b) {
			return b.enabled && b.gameObject.activeSelf && !b.gameObject.isDestroyed;
		}

		/// <summary>One frame of 1/30 s: Start, Update, due Invokes, OnGUI by depth, then Destroy and LoadLevel.</summary>
		public static void Frame () {
			Time.deltaTime = Time.timeScale / 30f;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> all = objects.Where (g => g.activeSelf).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in all) {
				if (!b.isStarted && IsLive (b)) { b.isStarted = true; Send (b, "Start"); }
			}
			foreach (MonoBehaviour b in all) {
				if (IsLive (b)) { Send (b, "Update"); }
			}
			foreach (var i in invokes.Where (i => i.Item1 <= Time.time).OrderBy (i => i.Item1).ToList ()) {
				invokes.Remove (i);
				if (!i.Item2.gameObject.isDestroyed) { Send (i.Item2, i.Item3); }
			}
			GUI.drawn.Clear ();
			GUI.isTapTaken = false;
			foreach (MonoBehaviour b in all.OrderBy (b => b.depth).ToList ()) {
				if (IsLive (b)) { GUI.current = b; Send (b, "OnGUI"); }
			}
			Input.isPressed = Input.isTapped = false;
			Input.keys.Clear ();
			foreach (GameObject g in dead) { g.isDestroyed = true; objects.Remove (g); }
			dead.Clear ();
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				Load (name);
			}
		}
	}
}
