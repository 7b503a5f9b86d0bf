/*
 * A start-of-day dialog drawn with immediate-mode GUI that slides and fades in through the
 * AnimatedObject base class and offers two buttons. The start button either hands over to the
 * purchase panel, or switches the general manager to the gameplay phase and slides the dialog
 * away. The buy button selects the player's bunker, opens its first primary weapon thumbnail 0.3 s
 * later, and closes the dialog at once. As in the other panels, a delayed Invoke sets isShowing,
 * and isOrderPlaced marks a pending transition until Update sees no slide. OnGUI draws nothing
 * while the quit panel is showing or has a transition pending.
 */
using UnityEngine;

public class StartGamePanel : AnimatedObject
{
	public ManagerLevelup mLevelup;
	
	public Rect rect;
	public Rect rectOriginal;
	public Rect rectButtonStart;
	public Rect rectButtonBuy;

	public GUIStyle stylePanel;
	public GUIStyle styleStartNextLevel;
	public GUIStyle styleBuy;
	
	public bool isShowing;
	public bool isOrderPlaced;
	
	/// <summary>
	/// Not assigned in this class; only the start button's check reads it.
	/// </summary>
	public bool isInTrial;
	
	public AudioSource audioClick;
	
	// Use this for initialization
	public virtual void Awake () 
	{
		isShowing = false;
		isOrderPlaced = false;
		
		rectOriginal = new Rect (Screen.width * 0.2f, Screen.height * 0.3f,
								 Screen.width * 0.5f, Screen.height * 0.47f);
		rect = rectOriginal;
		
		// Update replaces these starting button rectangles every frame.
		rectButtonStart = new Rect (rect.x + rect.width * 0.05f, rect.y + rect.height * 0.74f, 
									Screen.width * 0.28f, Screen.height * 0.09f);
		rectButtonBuy = new Rect (rect.x + rect.width * 0.35f, rect.y + rect.height * 0.74f, 
								  Screen.width * 0.28f, Screen.height * 0.09f);
												
		stylePanel = new GUIStyle();
		stylePanel.normal.background = Resources.Load("GameStartPanel") as Texture2D;
		
		styleStartNextLevel = new GUIStyle () ; 
		styleStartNextLevel.normal.background = Resources.Load("ButtonStartNextLevel") as Texture2D;
		styleStartNextLevel.active.background = ManagerLevelup.DarkenImage (styleStartNextLevel.normal.background, 0.8f);
		
		styleBuy = new GUIStyle () ; 
		styleBuy.normal.background = Resources.Load("ButtonBuyWeapon") as Texture2D;
		styleBuy.active.background = ManagerLevelup.DarkenImage (styleBuy.normal.background, 0.8f);
	}

	// Use this for initialization
	public override void Start () 
	{
		mLevelup = GameObject.Find ("ManagerLevelup").GetComponent<ManagerLevelup>();
		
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
		
		// The start button sits 2% into the panel and the buy button 55%, both at 74% of its
		// height; they are rebuilt each frame so they follow the slide.
		rectButtonStart = new Rect (rect.x + rect.width * 0.02f, rect.y + rect.height * 0.74f, 
									Screen.width * 0.26f, Screen.height * 0.1f);
		rectButtonBuy = new Rect (rect.x + rect.width * 0.55f, rect.y + rect.height * 0.74f, 
								  Screen.width * 0.21f, Screen.height * 0.1f);
		
		if (! isMoving)
		{
			isOrderPlaced = false;
		}
	}
	
	public void OnGUI()
	{
		if (isShowing && ! mLevelup.mGeneral.quitPanel.isShowing && ! mLevelup.mGeneral.quitPanel.isOrderPlaced)
		{
			// Depth 2 draws this behind GUI at a lower depth, such as the summary panel's depth 1.
			GUI.depth = 2;
			GUI.backgroundColor = currentColor;
			GUI.Label(rect, string.Empty, stylePanel);
			
			// Start
			if (GUI.Button (rectButtonStart, string.Empty, styleStartNextLevel))
			{
				audioClick.Play ();
				
				// The purchase panel opens only when all three hold: day 8, isInTrial set, and the
				// manager's isPaidVersion flag. Any other combination starts gameplay.
				if (mLevelup.mGeneral.day == 8 && isInTrial && mLevelup.mGeneral.isPaidVersion)
				{
					mLevelup.purchasePanel.OnActivateDelayed (0.02f);
				}
				else
				{
					// The gameplay phase is requested immediately, while the dialog leaves 0.2 s
					// later.
					mLevelup.mGeneral.ChangePhase (ManagerGeneral.Phase.Gameplay);
					OnDeactivateDelayed (0.2f);
				}
			}
			
			// Show buy panel
			if (GUI.Button (rectButtonBuy, string.Empty, styleBuy))
			{
				audioClick.Play ();
				// ShowFirstPrimaryThumb runs 0.3 s after the bunker is selected, and the dialog
				// starts leaving at once.
				mLevelup.bunker.GetComponent<BunkerMe>().OnSelect();
				Invoke ("ShowFirstPrimaryThumb", 0.3f);
				OnDeactivateDelayed (0);
			}
		}
	}
	
	public void ShowFirstPrimaryThumb()
	{
		// Needs thumbsPri to hold at least one entry; an empty list throws at index 0.
		mLevelup.bunker.GetComponent<BunkerMe>().thumbsPri[0].GetComponent<Thumb>().OnSelect ();
	}
	
	//=========================================================================================================
	
	public void OnActivate ()
	{
		// Slides right by 2% of screen width over 0.2 s while fading in over 0.3 s, so the fade
		// outlasts the slide.
		StartMoving (new Vector2 (rectOriginal.x, rectOriginal.y),
					 new Vector2 (rectOriginal.x + Screen.width * 0.02f, rectOriginal.y), 0.2f, true);
		StartColorChange (new Color (1, 1, 1, 0), new Color (1, 1, 1, 1), 0.3f);
		Invoke ("OnShow", 0.01f);
		isOrderPlaced = true;
		
	}
	
	//=========================================================================================================
	
	public void OnDeactivate ()
	{
		// OnHide is timed to the 0.2 s slide back, but the fade-out runs 0.3 s, so drawing stops
		// before alpha reaches zero.
		Invoke ("OnHide", 0.2f);
		StartMoving (new Vector2 (rect.x, rect.y), new Vector2 (rectOriginal.x, rectOriginal.y), 0.2f, false);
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
