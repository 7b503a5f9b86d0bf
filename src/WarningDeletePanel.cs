using UnityEngine;

/// <summary>
/// Main menu panel that warns that a new game deletes the saved one.
/// </summary>
public class WarningDeletePanel : LoadPanel {
	public override void Awake () {
		base.Awake();
		styleYes.normal.background = (Resources.Load ("ButtonYes") as Texture2D);
		styleYes.active.background = ManagerLevelup.DarkenImage(styleYes.normal.background, 0.8f);
		styleNo.normal.background = (Resources.Load ("ButtonNo") as Texture2D);
		styleNo.active.background = ManagerLevelup.DarkenImage(styleNo.normal.background, 0.8f);
		str = "A new game deletes your saved game. \nStart a new game?";
	}
	
	/// <summary>
	/// Deletes the saved game; the volume setting and the records stay.
	/// </summary>
	public override void OnYes () {
		PlayerPrefs.DeleteKey("day");
		PlayerPrefs.DeleteKey("gold");
		PlayerPrefs.DeleteKey("barrier");
		PlayerPrefs.DeleteKey("dateSaved");
		base.OnYes();
	}
}
