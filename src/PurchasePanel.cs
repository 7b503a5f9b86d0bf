using UnityEngine;

/// <summary>
/// Message that the trial is over, opened by StartGamePanel's trial check on day 8.
/// </summary>
public class PurchasePanel : MessagePanel {
	public override void Awake () {
		base.Awake();
		str = "The trial is over. \nBuy the full game to play on.";
	}
}
