/*
 * Brief sprite effect: Initialize places it and sets its z rotation. Update fades alpha from 1 to
 * 0 along cos(πt/(2·tLength)) over 0.1 seconds, giving about 0.71 at 0.05 seconds. DestroyDelayed
 * removes the object when that time is up.
 */
using UnityEngine;

public class MetalSplash : MonoBehaviour {
	public float tLength;
	public float t0;
	public SpriteRenderer sr;
	public float scaleOriginal;
	public float scaleFinal;
	
	// Use this for initialization
	void Awake () {
		scaleOriginal = 1;
		scaleFinal = 4;
		tLength = 0.1f;
		t0 = Time.time;
		Invoke ("DestroyDelayed", tLength);
		sr = GetComponent<SpriteRenderer>();
	}
	
	void Start() {
		
	}
	
	// Update is called once per frame
	void Update () {
		float alpha =(Mathf.Sin ((Time.time-t0)/tLength*Mathf.PI/2 + Mathf.PI/2) );
		sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, alpha);
	}
	
	public void Initialize (Vector3 p, float a) {
		transform.position = p;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, a);
	}
	
	public void DestroyDelayed () {
		Destroy (gameObject);
	}
}
