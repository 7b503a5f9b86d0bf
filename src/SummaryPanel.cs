/*
 * An end-of-day results panel that bounces in from off the left edge and shows kills, headshots
 * and gold collected today, all read from the general manager, with one button to move on.
 * Pressing the button saves the manager's gold total under the gold key in PlayerPrefs and slides
 * the panel back off-screen. After 0.3 s it switches the general manager to the level-up phase.
 * Unlike the other panels, it looks up ManagerLevelup in Awake and draws regardless of the quit
 * panel. Update keeps the text alpha in step with the fade.
 */
using UnityEngine;

public class SummaryPanel : AnimatedObject
{
	public ManagerLevelup mLevelup;
	
	public Rect rect;
	public Rect rectOriginal;
	public Rect rectNext;
	public Rect rectCancel;

	public GUIStyle stylePanel;
	public GUIStyle styleNext;
	public GUIStyle styleText;
	
	public bool isShowing;
	public bool isOrderPlaced;
	
	public AudioSource audioClick;
	
	// Use this for initialization
	public virtual void Awake () 
	{
		isShowing = false;
		isOrderPlaced = false;
		
		// Looked up in Awake rather than Start, so an object named ManagerLevelup must already
		// exist when this component wakes; otherwise GetComponent on the null result throws.
		mLevelup = GameObject.Find ("ManagerLevelup").GetComponent<ManagerLevelup>();
		
		// Starts to the left of the screen by 40% of the screen width, and OnActivate adds 70%; on
		// a 1366 px screen it travels from x -546.4 to 409.8.
		rectOriginal = new Rect (-Screen.width * 0.4f, Screen.height * 0.15f,
															Screen.width * 0.35f, Screen.height * 0.7f);
		rect = rectOriginal;
		
		rectNext = new Rect (rect.x + rect.width * 0.15f, rect.y + rect.height * 0.74f, 
											Screen.width * 0.28f, Screen.height * 0.09f);
												
		stylePanel = new GUIStyle();
		stylePanel.normal.background = Resources.Load("Summary") as Texture2D;
		
		styleNext = new GUIStyle () ; 
		styleNext.normal.background = Resources.Load("ButtonAwesome") as Texture2D;
		styleNext.active.background = ManagerLevelup.DarkenImage (styleNext.normal.background, 0.8f);
		
		styleText = new GUIStyle ();
		// The font scales with screen width from 48 px at 1366 px; a 1920 px screen gives 48 ×
		// 1920 / 1366 ≈ 67.5, which the cast truncates to 67.
		styleText.fontSize = (int)(48 * Screen.width / 1366f);
		styleText.normal.textColor = new Color (217f/255, 192f/255, 153f/255);
		styleText.alignment = TextAnchor.MiddleLeft;
	}

	// Use this for initialization
	public override void Start () 
	{
		base.Start();
	}
	
	// Update is called once per frame
	public override void Update () 
	{
		base.Update();
		
		if (isMoving)
		{
			rect.x = pCurrent.x; 
		}
		
		// The Next button sits 24% across and 83% down the panel and is rebuilt each frame to
		// follow the slide.
		rectNext = new Rect (rect.x + rect.width * 0.24f, rect.y + rect.height * 0.83f, 
								Screen.width * 0.17f, Screen.height * 0.1f);
		
		rectCancel = new Rect (rect.x + rect.width * 0.62f, rect.y + rect.height * 0.66f, 
									Screen.width * 0.12f, Screen.height * 0.1f);
		
		// GUI.backgroundColor only tints backgrounds, so the text colour takes the fade's alpha
		// while the fade runs; afterwards it keeps the last value.
		if (isColorChanging)
		{
			styleText.normal.textColor = new Color (styleText.normal.textColor.r, styleText.normal.textColor.g,
													styleText.normal.textColor.b, currentColor.a);
		}
		
		if (! isMoving)
		{
			isOrderPlaced = false;
		}
	}
	
	public void OnGUI()
	{
		if (isShowing)
		{
			// Depth 1 draws this above GUI at higher depths, such as the start dialog's depth 2.
			GUI.depth = 1;
			GUI.backgroundColor = currentColor;
			GUI.Label(rect, string.Empty, stylePanel);
			
			// Next day
			if (GUI.Button (rectNext, string.Empty, styleNext))
			{
				audioClick.Play ();
				
				// Deactivation starts now; the phase change waits 0.3 s, the length of the slide
				// and fade out.
				OnDeactivate ();
				Invoke ("OnDayEnd", 0.3f);
				
				// Only the gold total is saved here; kills, headshots and today's gold are shown
				// but this panel does not store them.
				PlayerPrefs.SetInt ("gold", mLevelup.mGeneral.gold);
			}
			
			// Monster killed
			Rect rectMonster = new Rect (rect.x + Screen.width * 0.24f, rect.y + Screen.height * 0.125f,
											Screen.width * 0.1f, Screen.height * 0.1f);
			// The rows are offset from the panel by screen fractions, not panel fractions: 24% of
			// screen width across, and 15% of screen height apart starting at 12.5%.
			GUI.Label (rectMonster, mLevelup.mGeneral.kill.ToString (), styleText);
			
			// Headshot
			rectMonster = new Rect (rect.x + Screen.width * 0.24f, rect.y + Screen.height * 0.275f,
											Screen.width * 0.1f, Screen.height * 0.1f);
			GUI.Label (rectMonster, mLevelup.mGeneral.headshot.ToString (), styleText);
			
			// Gold collected
			rectMonster = new Rect (rect.x + Screen.width * 0.24f, rect.y + Screen.height * 0.425f,
											Screen.width * 0.1f, Screen.height * 0.1f);
			GUI.Label (rectMonster, mLevelup.mGeneral.goldCollectedToday.ToString (), styleText);
		}
	}
	
	//=========================================================================================================
	
	public void OnActivate ()
	{
		// A bounce variant of the slide over 0.5 s, matched by a 0.5 s fade-in.
		StartMovingBounce (new Vector2 (rectOriginal.x, rectOriginal.y),
					 new Vector2 (rectOriginal.x + Screen.width * 0.7f, rectOriginal.y), 0.5f, true);
		StartColorChange (new Color (1, 1, 1, 0), new Color (1, 1, 1, 1), 0.5f);
		Invoke ("OnShow", 0.01f);
		isOrderPlaced = true;
		
	}
	
	//=========================================================================================================
	
	public void OnDeactivate ()
	{
		Invoke ("OnHide", 0.3f);
		StartMoving (new Vector2 (rect.x, rect.y), new Vector2 (rectOriginal.x, rectOriginal.y), 0.3f, false);
		StartColorChange (new Color (1, 1, 1, 1), new Color (1, 1, 1, 0), 0.3f);
		
		t0Anim = Time.time;
		isOrderPlaced = true;
	}
	
	//=========================================================================================================
	
	public void OnDeactivateDelayed (float delay)
	{
		Invoke ("OnDeactivate", delay);
		isOrderPlaced = true;
	}
	
	//=========================================================================================================
	
	public void OnActivateDelayed (float delay)
	{
		Invoke ("OnActivate", delay);
		isOrderPlaced = true;
	}
	
	//=========================================================================================================
	
	public void OnDayEnd ()
	{
		// Reached only through Invoke by name from the Next button, so the method name must match
		// that string.
		mLevelup.mGeneral.ChangePhase (ManagerGeneral.Phase.Levelup);
	}
	
	//=========================================================================================================
	
	public void OnShow ()
	{
		isShowing = true;
	}
	
	//=========================================================================================================
	
	public void OnHide ()
	{
		isShowing = false;
	}
}
