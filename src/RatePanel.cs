/*
 * A rate-the-game dialog drawn with immediate-mode GUI that slides in and fades through the
 * AnimatedObject base class. OnActivate or OnActivateDelayed starts the slide and fade, and
 * isShowing is set a moment later. OnGUI then draws a full-screen mask, the panel and two buttons.
 * Either button schedules OnDeactivate, which slides back, fades out and clears isShowing after
 * 0.3 s. Every scheduling call raises isOrderPlaced, and Update lowers it once the base class
 * reports no movement; nothing is drawn while the general manager's quit panel is showing or has
 * its own transition pending.
 */
using UnityEngine;

public class RatePanel : AnimatedObject
{
	public ManagerLevelup mLevelup;
	
	/// <summary>
	/// Current panel rectangle; only its x follows the slide, so y and size stay as set in Awake.
	/// </summary>
	public Rect rect;
	/// <summary>
	/// Resting rectangle in screen pixels, taken as fractions of the screen at Awake; on a
	/// 1920x1080 screen it is x 384, y 324, width 960, height 507.6.
	/// </summary>
	public Rect rectOriginal;
	public Rect rectButtonRate;
	public Rect rectButtonCancel;

	public GUIStyle stylePanel;
	public GUIStyle styleRate;
	public GUIStyle styleCancel;
	
	public bool isShowing;
	public bool isOrderPlaced;
	
	public AudioSource audioClick;
	
	// Use this for initialization
	public virtual void Awake () 
	{
		isShowing = false;
		isOrderPlaced = false;
		
		rectOriginal = new Rect (Screen.width * 0.2f, Screen.height * 0.3f,
															Screen.width * 0.5f, Screen.height * 0.47f);
		rect = rectOriginal;
		
		// Update rebuilds both button rectangles every frame with other fractions, so these values
		// only last until the first Update.
		rectButtonRate = new Rect (rect.x + rect.width * 0.05f, rect.y + rect.height * 0.7f, 
															 Screen.width * 0.2f, Screen.height * 0.09f);
		rectButtonCancel = new Rect (rect.x + rect.width * 0.35f, rect.y + rect.height * 0.74f, 
															Screen.width * 0.28f, Screen.height * 0.09f);
												
		stylePanel = new GUIStyle();
		stylePanel.normal.background = Resources.Load("RatePanel") as Texture2D;
		
		styleRate = new GUIStyle () ; 
		styleRate.normal.background = Resources.Load("ButtonYes") as Texture2D;
		styleRate.active.background = ManagerLevelup.DarkenImage (styleRate.normal.background, 0.8f);
		
		styleCancel = new GUIStyle () ; 
		styleCancel.normal.background = Resources.Load("ButtonNo") as Texture2D;
		styleCancel.active.background = ManagerLevelup.DarkenImage (styleCancel.normal.background, 0.8f);
	}

	// Use this for initialization
	public override void Start () 
	{
		// Found by name in Start, so OnGUI can use mLevelup only after Start has run; if no object
		// named ManagerLevelup exists, Find returns null and the GetComponent call throws.
		mLevelup = GameObject.Find ("ManagerLevelup").GetComponent<ManagerLevelup>();
		
		base.Start();
	}
	
	// Update is called once per frame
	public override void Update () 
	{
		base.Update();
		
		// pCurrent is the base class's animated position; only x is copied because the slide is
		// horizontal.
		if (isMoving)
		{
			rect.x = pCurrent.x; 
		}
		
		// Buttons are rebuilt from rect each frame so they travel with the panel: the rate button
		// sits 3.5% into the panel and the cancel button 62% into it, both at 69% of its height.
		rectButtonRate = new Rect (rect.x + rect.width * 0.035f, rect.y + rect.height * 0.69f, 
															 Screen.width * 0.17f, Screen.height * 0.12f);
		rectButtonCancel = new Rect (rect.x + rect.width * 0.62f, rect.y + rect.height * 0.69f, 
									Screen.width * 0.17f, Screen.height * 0.12f);
		
		// On any frame with no slide running, a pending activation or deactivation counts as
		// finished.
		if (! isMoving)
		{
			isOrderPlaced = false;
		}
	}
	
	public void OnGUI()
	{
		if (isShowing && ! mLevelup.mGeneral.quitPanel.isShowing && ! mLevelup.mGeneral.quitPanel.isOrderPlaced)
		{
			GUI.backgroundColor = currentColor;
			
			// Mask the level up screen from touch
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), string.Empty, mLevelup.mGeneral.mGameplay.styleMask);
			GUI.Label(rect, string.Empty, stylePanel);
			
			// Rate the game
			if (GUI.Button (rectButtonRate, string.Empty, styleRate))
			{
				audioClick.Play ();
				// RatePrompt is stored as 1 before the rating page is requested, and deactivation
				// waits 0.2 s, while the cancel button starts it immediately.
				PlayerPrefs.SetInt ("RatePrompt", 1);
				WP8CallBack.FireOpenUrlRate (string.Empty);
				OnDeactivateDelayed (0.2f);
			}
			
			// Exit
			if (GUI.Button (rectButtonCancel, string.Empty, styleCancel))
			{
				audioClick.Play ();
				OnDeactivateDelayed (0.0f);
			}
		}
	}
	
	//=========================================================================================================
	
	public void OnActivate ()
	{
		StartMoving (new Vector2 (rectOriginal.x, rectOriginal.y),
					 new Vector2 (rectOriginal.x + Screen.width * 0.02f, rectOriginal.y), 0.3f, true);
		StartColorChange (new Color (1, 1, 1, 0), new Color (1, 1, 1, 1), 0.3f);
		// isShowing is set 0.01 s later through OnShow rather than directly, so OnGUI starts
		// drawing only after the slide and fade have begun.
		Invoke ("OnShow", 0.01f);
		isOrderPlaced = true;
		
	}
	
	//=========================================================================================================
	
	public void OnDeactivate ()
	{
		// OnHide is timed to match the 0.3 s slide and fade, so the panel stops drawing as it
		// reaches full transparency.
		Invoke ("OnHide", 0.3f);
		StartMoving (new Vector2 (rect.x, rect.y), new Vector2 (rectOriginal.x, rectOriginal.y), 0.3f, false);
		StartColorChange (new Color (1, 1, 1, 1), new Color (1, 1, 1, 0), 0.3f);
		
		t0Anim = Time.time;
		isOrderPlaced = true;
	}
	
	//=========================================================================================================
	
	public void OnDeactivateDelayed (float delay)
	{
		// isOrderPlaced is raised at once, before the delayed OnDeactivate runs; Update lowers it
		// again on any frame with no slide, which can happen while the delay is still running.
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
