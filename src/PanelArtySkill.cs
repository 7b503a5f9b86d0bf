/*
 * Shows an artillery button during gameplay that, once per in-game day, applies damage to every
 * zombie, tracking use by storing the day it was pressed.
 */
using UnityEngine;

/// <summary>
/// Artillery support, opened with the reinforcement message from day 7. During combat its button
/// strikes every zombie on the field, once a day.
/// </summary>
public class PanelArtySkill : AnimatedObject {
	public ManagerGeneral mGeneral;
	
	public Rect rect;
	public GUIStyle styleArty;
	public float damage;
	public int dayUsed;
	
	public bool isShowing;
	
	public AudioSource audioClick;
	
	public override void Awake () {
		base.Awake();
		isShowing = false;
		mGeneral = GameObject.Find("ManagerGeneral").GetComponent<ManagerGeneral>();
		
		// The button's position and size are fixed as screen fractions when Awake runs, so later
		// resolution changes do not move it.
		rect = new Rect(Screen.width*.02f, Screen.height*.8f, Screen.width*.1f, Screen.height*.17f);
		styleArty = new GUIStyle();
		styleArty.normal.background = (Resources.Load ("ButtonArty") as Texture2D);
		styleArty.active.background = ManagerLevelup.DarkenImage(styleArty.normal.background, 0.8f);
	}
	
	void OnGUI () {
		if(isShowing && mGeneral.phase==ManagerGeneral.Phase.Gameplay && dayUsed!=mGeneral.day){
			GUI.depth = 4;
			GUI.backgroundColor = currentColor;
			if(GUI.Button(rect, "", styleArty)){
				audioClick.Play();
				dayUsed = mGeneral.day;
				// Looping over an array copy lets the zombie list change inside OnDamage without
				// breaking the loop.
				foreach(Zombie z in mGeneral.mGameplay.zombies.ToArray()){
					z.OnDamage(damage, false);
				}
			}
		}
	}
	
	public void OnActivate () {
		StartColorChange(new Color(1,1,1,0), new Color(1,1,1,1), 0.3f);
		// The button only becomes visible shortly after the fade-in starts.
		Invoke ("OnShow", 0.01f);
	}
	
	public void OnActivateDelayed (float delay) {
		Invoke ("OnActivate", delay);
	}
	
	public void OnShow () {
		isShowing = true;
	}
}
