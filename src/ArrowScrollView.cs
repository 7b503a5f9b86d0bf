using UnityEngine;

/// <summary>
/// Hint arrow of a scroll view: shown and bobbing while the scroll view is shown.
/// </summary>
public class ArrowScrollView : Arrow {
	public void OnShow () {
		renderer.enabled = true;
		StartUpAndDown();
	}
	
	public void OnHide () {
		StopUpAndDown();
		renderer.enabled = false;
	}
}
