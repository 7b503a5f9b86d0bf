using UnityEngine;

/// <summary>
/// Asks to pin the game to the start screen (days 15 and 25, off Android).
/// </summary>
public class PinPanel : QuitPanel {
	public override void Awake () {
		base.Awake();
		str = "Pin the game to your start screen?";
	}
	
	public override void OnYes () {
		WP8CallBack.Pin("");
		OnDeactivate();
	}
}
