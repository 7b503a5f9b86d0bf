using UnityEngine;

/// <summary>
/// Base of the sliding and fading panels: carries pCurrent and currentColor to their targets over
/// a set time in game time, so both stand still while the time scale is 0.
/// </summary>
public class AnimatedObject : MonoBehaviour {
	public bool isMoving;
	public bool isComingIn;
	public bool isBouncing;
	public bool isColorChanging;
	
	public Vector2 pFrom;
	public Vector2 pTo;
	public Vector2 pCurrent;
	public Color colorFrom;
	public Color colorTo;
	public Color currentColor;
	
	public float t0Anim;
	public float tMoving;
	public float tColorChanging;
	
	public virtual void Awake () {
		currentColor = new Color(1,1,1,1);
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		// An animation ends one frame after it lands on its target, so a subclass that copies
		// pCurrent while isMoving still copies the final value.
		if(isMoving){
			float p = (Time.time-t0Anim)/tMoving;
			if(p>=1){
				isMoving = pCurrent!=pTo;
				pCurrent = pTo;
			} else if(isBouncing){
				// Passes the target and settles back on it by the end.
				p -= 1;
				pCurrent = pFrom + (pTo-pFrom)*(1 + 2.70158f*p*p*p + 1.70158f*p*p);
			} else if(isComingIn){
				// Slows into place.
				pCurrent = pFrom + (pTo-pFrom)*(1 - (1-p)*(1-p));
			} else {
				// Speeds away.
				pCurrent = pFrom + (pTo-pFrom)*(p*p);
			}
		}
		if(isColorChanging){
			float c = (Time.time-t0Anim)/tColorChanging;
			isColorChanging = c<1 || currentColor.a!=colorTo.a;
			currentColor = Color.Lerp(colorFrom, colorTo, c);
		}
	}
	
	public void StartMoving (Vector2 from, Vector2 to, float seconds, bool isIn) {
		pFrom = from;
		pTo = to;
		pCurrent = from;
		tMoving = seconds;
		isComingIn = isIn;
		isBouncing = false;
		isMoving = true;
		t0Anim = Time.time;
	}
	
	public void StartMovingBounce (Vector2 from, Vector2 to, float seconds, bool isIn) {
		StartMoving(from, to, seconds, isIn);
		isBouncing = true;
	}
	
	public void StartColorChange (Color from, Color to, float seconds) {
		colorFrom = from;
		colorTo = to;
		currentColor = from;
		tColorChanging = seconds;
		isColorChanging = true;
		t0Anim = Time.time;
	}
}
