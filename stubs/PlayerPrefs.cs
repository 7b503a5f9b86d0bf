// Stand-in for the Unity engine's PlayerPrefs: the values are kept in PlayerPrefs.txt in the working
// folder, a key and its value to a line, so a saved game outlives the run.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					if (File.Exists (file)) {
						foreach (string line in File.ReadAllLines (file)) {
							int i = line.IndexOf ('=');
							values[line.Substring (0, i)] = line.Substring (i + 1);
						}
					}
				}
				return values;
			}
		}

		static void Save () {
			File.WriteAllLines (file, Values.Select (p => p.Key + "=" + p.Value));
		}

		static void Set (string key, string value) {
			Values[key] = value;
			// Each set writes the file at once, unlike Unity, which keeps changes in memory until
			// PlayerPrefs.Save is called or the application quits.
			Save ();
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return Values.TryGetValue (key, out string v) && int.TryParse (v, out int i) ? i : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0) {
			return Values.TryGetValue (key, out string v) && float.TryParse (v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "") {
			return Values.TryGetValue (key, out string v) ? v : defaultValue;
		}

		public static void SetInt (string key, int value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set (key, value); }

		public static void DeleteKey (string key) {
			Values.Remove (key);
			Save ();
		}

		public static void DeleteAll () {
			Values.Clear ();
			Save ();
		}
	}
}
