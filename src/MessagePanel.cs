/*
 * Shows a modal message panel that slides sideways while fading in. It draws a background, the
 * word-wrapped text in str and a dismiss button, then sets the time scale to 0 once it is open.
 * Update and OnGUI read pCurrent, isMoving and currentColor from the AnimatedObject base, which
 * the StartMoving and StartColorChange calls animate. isOrderPlaced marks an open or close in
 * progress and clears when movement stops, so callers can check it before ordering again. Callers
 * fill str and adjust styleText, as ManagerLevelup does for the artillery announcement.
 */
using UnityEngine;

public class MessagePanel : AnimatedObject {
	public ManagerGeneral mGeneral;
	
	public Rect rect;
	public Rect rectOriginal;
	public Rect rectQuit;
	public Rect rectShare;
	public Rect rectText;
	
	public GUIStyle stylePanel;
	public GUIStyle styleQuit;
	public GUIStyle styleShare;
	public GUIStyle styleText;
	public string str;
	
	public bool isShowing;
	public bool isOrderPlaced;
		
	public AudioSource audioClick;
	
	public virtual void Awake () {
		isShowing = false;
		isOrderPlaced = false;
		// Requires a GameObject named ManagerGeneral in the scene.
		mGeneral = GameObject.Find("ManagerGeneral").GetComponent<ManagerGeneral>();
		
		rectOriginal = new Rect(Screen.width*.23f, Screen.height*.32f, Screen.width*.42f, Screen.height*.44f);
		rect = rectOriginal;
		rectText = new Rect(rect.x+rect.width*.05f, rect.y+rect.height*.05f, rect.width*.88f, rect.height*.7f);
		rectShare = new Rect(rect.x+rect.width*.55f, rect.y+rect.height*.74f, Screen.width*.28f,  Screen.height*.09f);
		
		
		stylePanel = new GUIStyle();
		stylePanel.normal.background = (Resources.Load ("GameOverSharePanel") as Texture2D);
		styleQuit = new GUIStyle();
		styleQuit.normal.background = (Resources.Load ("ButtonGotIt") as Texture2D);
		styleQuit.active.background = ManagerLevelup.DarkenImage(styleQuit.normal.background, 0.8f);
		styleText = new GUIStyle();
		// Font size scales from 46 at a screen width of 1366 pixels.
		styleText.fontSize = (int)(46*Screen.width/1366.0f);
		styleText.normal.textColor = new Color(.8509804f,.7529412f,.6f);
		styleText.alignment = TextAnchor.UpperLeft;
		styleText.wordWrap = true;
	}
	public override void Start () {	base.Start (); }
	
	public override void Update () {
		base.Update();
		// Only x follows the animation, since the panel slides sideways. The button and text rects
		// are rebuilt from rect each frame so they move with it.
		if(isMoving){
			rect.x = pCurrent.x;
		} 
		rectQuit = new Rect(rect.x+rect.width*.30f, rect.y+rect.height*.68f, Screen.width*.13f,  Screen.height*.107f);
		rectShare = new Rect(rect.x+rect.width*.68f, rect.y+rect.height*.68f, Screen.width*.12f,  Screen.height*.1f);
		rectText = new Rect(rect.x+rect.width*.06f, rect.y+rect.height*.08f, rect.width*.88f, rect.height*.7f);
		
		// Clearing isOrderPlaced here ends the pending state set by the activate and deactivate
		// calls.
		if(!isMoving){
			isOrderPlaced=false;
		}
	}
	
	public void OnGUI(){
		if(isShowing){
			// Depth 0 draws over ManagerGeneral's depth 9 HUD, and the background colour carries
			// the fade.
			GUI.depth = 0;
			GUI.backgroundColor = currentColor;
			GUI.Label(rect, "", stylePanel);
			GUI.Label(rectText, str, styleText);
			if(GUI.Button(rectQuit, "", styleQuit)) { 
				audioClick.Play();
				OnDeactivate ();
			}	
		}
		
	}
	
	public void OnActivate () {
		// Slides 2% of screen width to the right and fades in over 0.3 seconds. Time stops at 0.4
		// seconds, after the animation has finished.
		StartMoving(new Vector2(rectOriginal.x, rectOriginal.y), new Vector2(rectOriginal.x+Screen.width*.02f, rectOriginal.y), 0.3f, true);
		StartColorChange(new Color(1,1,1,0), new Color(1,1,1,1), 0.3f);
		Invoke ("OnShow", 0.01f);
		Invoke ("OnTimeStop", 0.4f);
		isOrderPlaced = true;
	}
	public void OnDeactivate () {
		Invoke ("OnHide", 0.3f);
		StartMoving(new Vector2(rect.x, rect.y), new Vector2(rectOriginal.x, rectOriginal.y), 0.3f, false);
		StartColorChange(new Color(1,1,1,1), new Color(1,1,1,0), 0.3f);
		// Time resumes at once, because the hide animation and the Invoke timer do not run while
		// the time scale is 0; a time stop still pending from OnActivate is called off.
		CancelInvoke ("OnTimeStop");
		OnTimeResume();
		t0Anim = Time.time;
		isOrderPlaced = true;
	}
	
	public void OnDeactivateDelayed (float delay) {
		// isOrderPlaced is set at once, so callers see the order as pending before the Invoke
		// fires.
		Invoke ("OnDeactivate", delay);
		isOrderPlaced = true;
	}
	
	public void OnActivateDelayed (float delay) {
		Invoke ("OnActivate", delay);
		isOrderPlaced = true;
	}
	
	public void OnLoadMenu () {
		Application.LoadLevel("SceneMain");
	}
	
	public void OnShow () {
		isShowing = true;
	}
	public void OnHide () {
		isShowing = false;
	}
	public void OnTimeStop () {
		Time.timeScale = 0;	
	}
	public void OnTimeResume () {
		Time.timeScale = 1;	
	}
}
