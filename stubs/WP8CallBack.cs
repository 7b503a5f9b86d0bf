// Stand-in for the Windows Phone bridge (store, share and contact pages, start-screen tile, ads):
// nothing is opened or shown here; each call is only logged by name.
using UnityEngine;

public static class WP8CallBack {
	public static void FireOpenUrlGetData (string s) { Engine.Log ("WP8CallBack.FireOpenUrlGetData"); }
	public static void FireOpenUrlRate (string s) { Engine.Log ("WP8CallBack.FireOpenUrlRate"); }
	public static void FireOpenUrlShare (string s) { Engine.Log ("WP8CallBack.FireOpenUrlShare"); }
	public static void FireOpenUrlContact (string s) { Engine.Log ("WP8CallBack.FireOpenUrlContact"); }
	public static void Pin (string s) { Engine.Log ("WP8CallBack.Pin"); }
	public static void CreateAd (string s) { Engine.Log ("WP8CallBack.CreateAd"); }
}
