/*
 * A vertical list of item thumbnails, scrolled by touch drag and drawn with immediate-mode GUI
 * inside a panel that slides and fades through the AnimatedObject base class. OnActivate receives
 * the thumbnail list, sizes the scrollable content and starts the slide. Once OnShow runs, Update
 * calls ScrollDetection each frame, which turns drag deltas and decaying inertia into
 * scrollPosition and drives a looping scroll sound. OnGUI passes scrollPosition through
 * GUI.BeginScrollView and draws one button per thumbnail. Gun and grenade thumbnails that are
 * already obtained get a green tick when the item is the one equipped on the thumbnail's bunker
 * and a yellow tick otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollView : AnimatedObject 
{
	public ManagerLevelup mLevelup;
	
	public ArrowScrollView arrow;
	
	public Rect rectScrollView;
	public Rect rectOriginal;
	/// <summary>
	/// Content size for the scroll view; OnActivate recomputes its height from the thumbnail count.
	/// </summary>
	public Rect rectScrollInner;
	
	public Vector2 scrollPosition;
	/// <summary>
	/// Last per-frame drag delta in pixels; after release it keeps being applied while it shrinks,
	/// which produces inertia.
	/// </summary>
	public Vector2 displacement;
	
	public Vector3 lastPosition;
	
	public Texture2D BG_ScrollView;
	
	public GUIStyle styleScroll;
	public GUIStyle styleScrollBG;
	public GUIStyle styleTickGreen;
	public GUIStyle styleTickYellow;
	
	public Vector3 mP;
	
	public bool isScrolling;
	/// <summary>
	/// A fast drag clears it and the next press sets it again; OnGUI ignores thumbnail clicks while
	/// it is false.
	/// </summary>
	public bool isButtonClickable;
	public bool isShowing;
	
	public List<Transform> thumbs;
	
	public AudioSource audioClick;
	public AudioSource audioScroll;
	
	public override void Awake()
	{
		base.Awake();
		
		isShowing = false;
		
		styleScroll = new GUIStyle ();
		
		styleScrollBG = new GUIStyle ();
		BG_ScrollView = Resources.Load("ScrollPanel") as Texture2D;
		styleScrollBG.normal.background = BG_ScrollView;
		
		styleTickGreen = new GUIStyle ();
		styleTickGreen.normal.background = Resources.Load("tickGreen") as Texture2D;
		
		styleTickYellow = new GUIStyle ();
		styleTickYellow.normal.background = Resources.Load("tickYellow") as Texture2D;
		
		rectScrollInner = new Rect (0, 0, Screen.width * 0.1f, Screen.height * 1.2f);
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	public override void Update()
	{
		base.Update();
		
		if (isShowing)
		{
			ScrollDetection();
		}
		else
		{
			// The scroll sound stays paused while the list is hidden, because ScrollDetection is
			// not running to manage it.
			audioScroll.Pause();
		}
		
		if (isMoving)
		{
			rectScrollView.x = pCurrent.x; 
		}
	}
	
	void OnGUI()
	{
		useGUILayout = false;
		
		if (isColorChanging)
		{
			GUI.backgroundColor = currentColor;
		}
		
		if (isShowing)
		{
			GUI.backgroundColor = currentColor;
			GUI.Label (rectScrollView, string.Empty, styleScrollBG);
			
			// The inset is 3% of screen height down from the top and 6.5% shorter, so scrolled
			// content is clipped to a band inside the background image.
			Rect rectInset = new Rect (rectScrollView.x, rectScrollView.y + Screen.height * 0.03f,
									   rectScrollView.width, rectScrollView.height - Screen.height * 0.065f);
			
			scrollPosition = GUI.BeginScrollView (rectInset, scrollPosition, rectScrollInner, 
												  styleScroll, styleScroll);	
			
			// Thumbnails are square at 96% of the panel width but are stepped by 92%, so
			// neighbours overlap by 4%; with a 200 px panel they are 192 px tall at y 0, 184, 368
			// and so on.
			for (int i = 0; i < thumbs.Count; i++)
			{
				Rect rectThumb = new Rect (rectScrollView.width * 0.02f, 
										   rectScrollView.width * 0.92f * i,
										   rectScrollView.width * 0.96f,
										   rectScrollView.width * 0.96f);
				
				// GUI.Button is called first, so the button is always drawn and takes the click;
				// the thumbnail is selected only when isButtonClickable also holds.
				if (GUI.Button (rectThumb, string.Empty, thumbs[i].GetComponent<Thumb>().styleThumb) && isButtonClickable)
				{
					thumbs[i].GetComponent<Thumb>().OnSelect ();
					audioClick.Play ();
				}
				
				// GetType is compared exactly, so a tick is drawn only when the component's exact
				// type is ThumbGun. The tick sits 56% across and 30% down the thumbnail and is 30%
				// of its size.
				if (thumbs[i].GetComponent<Thumb>().GetType () == typeof (ThumbGun) 
				 && thumbs[i].GetComponent<ThumbGun>().isObtained)
				{
					if (thumbs[i].GetComponent<ThumbGun>().gun == thumbs[i].GetComponent<ThumbGun>().bunker.gun)
					{
						GUI.Label (new Rect (rectThumb.x + rectThumb.width * 0.56f, rectThumb.y + rectThumb.width * 0.3f, 
											 rectThumb.width * 0.3f, rectThumb.width * 0.3f),
								   string.Empty, styleTickGreen);
					}
					else
					{
						GUI.Label (new Rect (rectThumb.x + rectThumb.width * 0.56f, rectThumb.y + rectThumb.width * 0.3f, 
											 rectThumb.width * 0.3f, rectThumb.width * 0.3f),
								   string.Empty, styleTickYellow);
					}
				}

				// Same rule for grenades: green when this is the bunker's current grenade, yellow
				// when it is owned but not equipped.
				if (thumbs[i].GetComponent<Thumb>().GetType () == typeof (ThumbGrenade) 
				 && thumbs[i].GetComponent<ThumbGrenade>().isObtained)
				{
					if (thumbs[i].GetComponent<ThumbGrenade>().grenade == thumbs[i].GetComponent<ThumbGrenade>().bunker.grenade)
					{
						GUI.Label (new Rect (rectThumb.x + rectThumb.width * 0.56f, rectThumb.y + rectThumb.width * 0.3f, 
											 rectThumb.width * 0.3f, rectThumb.width * 0.3f),
								   string.Empty, styleTickGreen);
					}
					else
					{
						GUI.Label (new Rect (rectThumb.x + rectThumb.width * 0.56f, rectThumb.y + rectThumb.width * 0.3f, 
											 rectThumb.width * 0.3f, rectThumb.width * 0.3f),
								   string.Empty, styleTickYellow);
					}
				}
			}
			
			GUI.EndScrollView();
		}
		
		
	}
	
	public void ScrollDetection ()
	{
		mP = Input.mousePosition;
		// Input.mousePosition counts y from the bottom while GUI rectangles count from the top, so
		// y is flipped before the Contains test.
		mP.y = Screen.height - mP.y;
		
		if (Input.GetMouseButton (0))
		{
			// Presses outside the panel are ignored. A drag that leaves the panel freezes, and
			// lastPosition keeps the last point inside until the finger comes back.
			if (rectScrollView.Contains (mP))
			{
				if (isScrolling == false)
				{
					isScrolling = true;
					lastPosition = mP;
					// Clicks come back only with a new press: OnGUI takes the release after this
					// Update, so re-enabling them on release would let a drag select a thumbnail.
					isButtonClickable = true;
				}
				else
				{
					displacement = new Vector2 (mP.x - lastPosition.x, mP.y - lastPosition.y);
					// Subtracted so the content follows the finger: dragging down raises mP.y and
					// lowers the scroll offset.
					scrollPosition -= displacement;
					lastPosition = mP;
					
					// Moving more than 20 px in one frame counts as a drag and disables thumbnail
					// clicks until the next press.
					if (Mathf.Abs (displacement.x) > 20 || Mathf.Abs (displacement.y) > 20)
					{
						isButtonClickable = false;
					}
				}
			}
		}
		else
		{
			// Release only ends scrolling; displacement keeps its last value and is applied below
			// as inertia.
			if (isScrolling == true)
			{
				isScrolling = false;
			}
		}
		
		// Pitch rises with vertical speed and is capped: a 5 px frame gives 0.95, and 10 px
		// already reaches the 1.2 cap.
		audioScroll.pitch = Mathf.Abs (displacement.y) / 20 + 0.7f;
		if (audioScroll.pitch > 1.2f)
		{
			audioScroll.pitch = 1.2f;
		}
		// Below half a pixel per frame the sound pauses. Otherwise it is started as a looping clip
		// at volume 0.6, but only when it is not already playing, so it is not restarted every
		// frame.
		if (Mathf.Abs (displacement.y) < 0.5f)
		{
			audioScroll.Pause ();
		}
		else
		{
			if (!audioScroll.isPlaying)
			{
				audioScroll.Play ();
				audioScroll.loop = true;
				audioScroll.volume = 0.6f;
			}
		}
		
		// Each frame the delta shrinks by 10% and snaps to zero below 0.0001, so how fast inertia
		// dies depends on frame rate, not on time.
		if (Mathf.Abs (displacement.x) > 0)
		{
			displacement.x *= 0.9f;
			
			if (Mathf.Abs (displacement.x) < 0.0001f)
			{
				displacement.x = 0;
			}
		}
		
		if (Mathf.Abs (displacement.y) > 0)
		{
			displacement.y *= 0.9f;
			
			if (Mathf.Abs (displacement.y) < 0.0001f)
			{
				displacement.y = 0;
			}
		}
		
		// Inertia is applied only after release; while the finger is down, the real delta was
		// already applied above.
		if (displacement != new Vector2 (0, 0) && ! isScrolling)
		{
			scrollPosition -= displacement;
		}
	}
	
	public void OnActivate (List <Transform> th)
	{
		thumbs = th;
		// Content height leaves room for one more thumbnail than the list holds; 5 thumbnails in a
		// 200 px panel give 192 × 6 = 1152 px.
		rectScrollInner.height = rectScrollView.width * 0.96f * (thumbs.Count + 1);
		
		// Slides left by 2% of screen width over 0.1 s and fades in over the same time.
		StartMoving (new Vector2 (rectOriginal.x, rectOriginal.y),
					 new Vector2 (rectOriginal.x - Screen.width * 0.02f, rectOriginal.y), 0.1f, true);
		StartColorChange (new Color (1, 1, 1, 0), new Color (1, 1, 1, 1), 0.1f);
		
		// Starts 90 px down with a 10 px velocity toward the top. Once ScrollDetection runs, the
		// velocity becomes 9, 8.1 and so on, and these steps add up toward 90, so the list glides
		// back to the top.
		scrollPosition = new Vector2 (0, 100);
		displacement = new Vector2 (0, 10);
		scrollPosition -= displacement;
		
		Invoke ("OnShow", 0.01f);
	}
	
	public void OnDeactivate ()
	{
		audioScroll.Pause ();
		audioScroll.Stop ();
		
		Invoke ("OnHide", 0.3f);
		StartMoving (new Vector2 (rectScrollView.x, rectScrollView.y), 
					 new Vector2 (rectOriginal.x, rectOriginal.y), 0.3f, false);
		StartColorChange (new Color (1, 1, 1, 1), new Color (1, 1, 1, 0), 0.3f);
		
		t0Anim = Time.time;
	}
	
	public void OnDeactivateDelayed (float delay)
	{
		Invoke ("OnDeactivate", delay);
	}
	
	/// <summary>
	/// Flips isShowing directly, without the arrow calls that OnShow and OnHide make.
	/// </summary>
	public void ToggleShow ()
	{
		if (isShowing)
		{
			isShowing = false;
		}
		else
		{
			isShowing = true;
		}
	}
	
	public void OnShow ()
	{
		isShowing = true;
		arrow.OnShow ();
	}
	
	public void OnHide ()
	{
		isShowing = false;
		arrow.OnHide ();
	}
}
