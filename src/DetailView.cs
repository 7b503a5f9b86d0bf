/*
 * Shows the chosen thumb's detail panel in the shop. OnActivate takes the thumb, slides the panel
 * from rectOriginal 2% of the screen width to the right over 0.1 s while fading it in, and turns
 * drawing on 0.01 s later through OnShow. OnDeactivate slides it back and fades it out over 0.3 s,
 * and OnHide stops drawing once that ends. Update keeps the Buy button and the text area moving
 * with the panel.
 */
using UnityEngine;

/// <summary>
/// Left side of the shop: the chosen thumb's picture, texts and cost, with a Buy button while it
/// can be obtained.
/// </summary>
public class DetailView : AnimatedObject {
	public Thumb thumb;
	
	public Rect rect;
	public Rect rectOriginal;
	public Rect rectBuy;
	public Rect rectText;
	
	public GUIStyle styleBuy;
	public GUIStyle styleText;
	
	public bool isShowing;
	
	public AudioSource audioClick;
	
	public override void Awake () {
		base.Awake();
		isShowing = false;
		
		styleBuy = new GUIStyle();
		styleBuy.normal.background = (Resources.Load ("ButtonBuy") as Texture2D);
		styleBuy.active.background = ManagerLevelup.DarkenImage(styleBuy.normal.background, 0.8f);
		styleText = new GUIStyle();
		// The font scales with screen width: 30 at a width of 1366 pixels, and 15 at 683.
		styleText.fontSize = (int)(30*Screen.width/1366.0f);
		styleText.normal.textColor = new Color(.8509804f,.7529412f,.6f);
		styleText.alignment = TextAnchor.UpperLeft;
		styleText.wordWrap = true;
	}
	
	public override void Update () {
		base.Update();
		if(isMoving){
			rect.x = pCurrent.x;
			// The button follows the panel at 22% of the screen width from its left edge, about
			// 300 pixels at a width of 1366.
			rectBuy.x = rect.x+Screen.width*.22f;
		}
		rectText = new Rect(rect.x+rect.width*.06f, rect.y+rect.height*.45f, rect.width*.88f, rect.height*.3f);
	}
	
	void OnGUI () {
		if(isShowing){
			GUI.depth = 3;
			GUI.backgroundColor = currentColor;
			GUI.Label(rect, "", thumb.styleDetail);
			GUI.Label(rectText, thumb.name_+"\n"+thumb.detailText1+"\n"+thumb.detailText2+"\n"+thumb.cost.ToString(), styleText);
			// The && skips the button entirely while the thumb is not obtainable, so an owned gun
			// shows no Buy button.
			if(thumb.isObtainable && GUI.Button(rectBuy, "", styleBuy)){
				audioClick.Play();
				thumb.OnObtain();
			}
		}
	}
	
	public void OnActivate (Thumb th) {
		thumb = th;
		StartMoving(new Vector2(rectOriginal.x, rectOriginal.y), new Vector2(rectOriginal.x+Screen.width*.02f, rectOriginal.y), 0.1f, true);
		StartColorChange(new Color(1,1,1,0), new Color(1,1,1,1), 0.1f);
		Invoke ("OnShow", 0.01f);
	}
	
	public void OnDeactivate () {
		Invoke ("OnHide", 0.3f);
		StartMoving(new Vector2(rect.x, rect.y), new Vector2(rectOriginal.x, rectOriginal.y), 0.3f, false);
		StartColorChange(new Color(1,1,1,1), new Color(1,1,1,0), 0.3f);
	}
	
	public void OnDeactivateDelayed (float delay) {
		Invoke ("OnDeactivate", delay);
	}
	
	public void OnShow () {
		isShowing = true;
	}
	public void OnHide () {
		isShowing = false;
	}
}
