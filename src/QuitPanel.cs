using UnityEngine;

/// <summary>
/// Asks to leave the game for the main menu; Escape opens and closes it (ManagerGeneral.Update).
/// </summary>
public class QuitPanel : MessagePanel {
	public override void Awake () {
		base.Awake();
		styleQuit.normal.background = (Resources.Load ("ButtonYes") as Texture2D);
		styleQuit.active.background = ManagerLevelup.DarkenImage(styleQuit.normal.background, 0.8f);
		styleShare = new GUIStyle();
		styleShare.normal.background = (Resources.Load ("ButtonNo") as Texture2D);
		styleShare.active.background = ManagerLevelup.DarkenImage(styleShare.normal.background, 0.8f);
		str = "Quit to the main menu?";
	}
	
	/// <summary>
	/// While the shop is open, Escape closes the shop (ManagerLevelup.Update) instead.
	/// </summary>
	new public void OnActivate () {
		if(!mGeneral.mLevelup.scrollView1.GetComponent<ScrollView>().isShowing){
			base.OnActivate();
		}
	}
	
	new public void OnGUI () {
		if(isShowing){
			GUI.depth = 0;
			GUI.backgroundColor = currentColor;
			GUI.Label(rect, "", stylePanel);
			GUI.Label(rectText, str, styleText);
			if(GUI.Button(rectQuit, "", styleQuit)) {
				audioClick.Play();
				OnYes();
			}
			if(GUI.Button(rectShare, "", styleShare)) {
				audioClick.Play();
				OnDeactivate();
			}
		}
	}
	
	public virtual void OnYes () {
		OnTimeResume();
		OnLoadMenu();
	}
}
