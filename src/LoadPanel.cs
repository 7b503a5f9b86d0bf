/*
 * Main-menu panel that shows the saved game's day and date with a Load and a Cancel button.
 * OnActivate slides it 2% of the screen width to the right from rectOriginal over 0.3 s while
 * fading it in, and turns drawing on 0.01 s later. OnDeactivate reverses both and hides it once
 * they end. Each of these sets isOrderPlaced, and Update clears it when the slide stops.
 * WarningDeletePanel reuses all of this and only changes the texts, the buttons and OnYes.
 */
using UnityEngine;

/// <summary>
/// Main menu panel that shows the saved game, its day and date, and loads it.
/// </summary>
public class LoadPanel : AnimatedObject {
	public ManagerMain mMain;
	
	public Rect rect;
	public Rect rectOriginal;
	public Rect rectText;
	public Rect rectYes;
	public Rect rectNo;
	
	public GUIStyle stylePanel;
	public GUIStyle styleText;
	public GUIStyle styleYes;
	public GUIStyle styleNo;
	public string str;
	
	public bool isShowing;
	public bool isOrderPlaced;
	
	public override void Awake () {
		base.Awake();
		isShowing = false;
		isOrderPlaced = false;
		// Requires an object named exactly ManagerMain in the scene.
		mMain = GameObject.Find("ManagerMain").GetComponent<ManagerMain>();
		
		// At 1366 by 768 this is a 614.7 by 384 pixel panel whose top-left corner is at 341.5,
		// 192.
		rectOriginal = new Rect(Screen.width*.25f, Screen.height*.25f, Screen.width*.45f, Screen.height*.5f);
		rect = rectOriginal;
		
		stylePanel = new GUIStyle();
		stylePanel.normal.background = (Resources.Load ("LoadPanel") as Texture2D);
		styleYes = new GUIStyle();
		styleYes.normal.background = (Resources.Load ("ButtonLoad") as Texture2D);
		styleYes.active.background = ManagerLevelup.DarkenImage(styleYes.normal.background, 0.8f);
		styleNo = new GUIStyle();
		styleNo.normal.background = (Resources.Load ("ButtonCancel") as Texture2D);
		styleNo.active.background = ManagerLevelup.DarkenImage(styleNo.normal.background, 0.8f);
		styleText = new GUIStyle();
		styleText.fontSize = (int)(40*Screen.width/1366.0f);
		styleText.normal.textColor = new Color(.8509804f,.7529412f,.6f);
		styleText.alignment = TextAnchor.UpperLeft;
		styleText.wordWrap = true;
		
		// Both keys are written by ManagerLevelup.OnSessionEnd when a day starts.
		str = "Day " + PlayerPrefs.GetInt("day", 0) + "\n" + PlayerPrefs.GetString("dateSaved", "");
	}
	
	public override void Update () {
		base.Update();
		// Only x follows the slide, because StartMoving is always given rectOriginal.y for both
		// ends. isMoving lasts one frame past landing, so the final x is copied too.
		if(isMoving){
			rect.x = pCurrent.x;
		}
		rectText = new Rect(rect.x+rect.width*.08f, rect.y+rect.height*.1f, rect.width*.84f, rect.height*.55f);
		// The buttons sit 70% down the panel, at 8% and 55% of its width. Their size comes from
		// the screen, about 232 by 92 pixels at 1366 by 768.
		rectYes = new Rect(rect.x+rect.width*.08f, rect.y+rect.height*.7f, Screen.width*.17f, Screen.height*.12f);
		rectNo = new Rect(rect.x+rect.width*.55f, rect.y+rect.height*.7f, Screen.width*.17f, Screen.height*.12f);
		// isOrderPlaced stays true until the slide started alongside it has finished.
		if(!isMoving){
			isOrderPlaced = false;
		}
	}
	
	public void OnGUI () {
		if(isShowing){
			GUI.depth = 1;
			GUI.backgroundColor = currentColor;
			GUI.Label(rect, "", stylePanel);
			GUI.Label(rectText, str, styleText);
			if(GUI.Button(rectYes, "", styleYes)){
				mMain.audioClick.Play();
				OnYes();
			}
			if(GUI.Button(rectNo, "", styleNo)){
				mMain.audioClick.Play();
				OnDeactivate();
			}
		}
	}
	
	/// <summary>
	/// Starts the game scene as Play does with no save: the loading sign, then the scene 0.4 s later.
	/// </summary>
	public virtual void OnYes () {
		mMain.loadingSign.GetComponent<Loading>().OnActivate();
		// LoadScene is invoked on ManagerMain, not on this panel, so hiding this panel does not
		// cancel the load.
		mMain.Invoke("LoadScene", 0.4f);
	}
	
	public void OnActivate () {
		StartMoving(new Vector2(rectOriginal.x, rectOriginal.y), new Vector2(rectOriginal.x+Screen.width*.02f, rectOriginal.y), 0.3f, true);
		StartColorChange(new Color(1,1,1,0), new Color(1,1,1,1), 0.3f);
		Invoke ("OnShow", 0.01f);
		isOrderPlaced = true;
	}
	
	public void OnDeactivate () {
		Invoke ("OnHide", 0.3f);
		StartMoving(new Vector2(rect.x, rect.y), new Vector2(rectOriginal.x, rectOriginal.y), 0.3f, false);
		StartColorChange(new Color(1,1,1,1), new Color(1,1,1,0), 0.3f);
		isOrderPlaced = true;
	}
	
	public void OnShow () {
		isShowing = true;
	}
	public void OnHide () {
		isShowing = false;
	}
}
