using UnityEngine;

/// <summary>
/// Loading sign of the main menu, shown from OnActivate until the next scene replaces it.
/// </summary>
public class Loading : MonoBehaviour {
	public GUIStyle styleLoading;
	public Rect rect;
	public bool isShowing;
	
	void Awake () {
		styleLoading = new GUIStyle();
		styleLoading.normal.background = (Resources.Load ("Loading") as Texture2D);
		rect = new Rect(Screen.width*.4f, Screen.height*.4f, Screen.width*.2f, Screen.height*.2f);
		isShowing = false;
	}
	
	void OnGUI () {
		if(isShowing){
			GUI.depth = 0;
			GUI.Label(rect, "", styleLoading);
		}
	}
	
	public void OnActivate () {
		isShowing = true;
	}
}
