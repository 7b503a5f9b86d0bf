/*
 * A drifting smoke sprite that spins, accelerates upward, changes opacity over its 0.8 s life and
 * then destroys its own game object.
 */
using UnityEngine;
using System;

public class Smoke : MonoBehaviour 
{
	/// <summary>
	/// Fade goes linearly from opaque to clear; AppearFade rises and falls along half a sine wave.
	/// </summary>
	public enum ColorTrend {Fade, AppearFade};
	
	public float life;
	public float t0;
	public float accY;
	public float angularSpeed;
	public Vector3 speed;
	public ColorTrend colorTrend;
	
	void Awake ()
	{
		t0 = Time.time;
		transform.eulerAngles = new Vector3 (0, 0, UnityEngine.Random.Range (0f, 360f));
		// A small sideways drift and an upward start of up to 0.2 units per second, then an upward
		// pull of 0.3 units per second squared.
		speed = new Vector3 (UnityEngine.Random.Range (-0.1f, 0.1f), UnityEngine.Random.Range (0f, 0.2f), 0);
		accY = 0.3f;
		angularSpeed = UnityEngine.Random.Range (-100f, 100f);
		life = 0.8f;
		colorTrend = ColorTrend.Fade;
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.eulerAngles += new Vector3 (0, 0, angularSpeed * Time.deltaTime);
		speed += new Vector3 (0, accY, 0) * Time.deltaTime;
		transform.position += speed * Time.deltaTime;
		
		// With life 0.8, Fade gives alpha 0.5 at 0.4 s, while AppearFade gives 1.2 × sin(π/2) =
		// 1.2 at that moment and 0.6 at about 0.13 s.
		if (colorTrend == ColorTrend.Fade)
		{
			GetComponent<SpriteRenderer>().color = new Color (GetComponent<SpriteRenderer>().color.r, 
															  GetComponent<SpriteRenderer>().color.g, 
															  GetComponent<SpriteRenderer>().color.b,
															  1f - (Time.time - t0) / life);
		}
		else if (colorTrend == ColorTrend.AppearFade)
		{
			GetComponent<SpriteRenderer>().color = new Color (GetComponent<SpriteRenderer>().color.r, 
															  GetComponent<SpriteRenderer>().color.g, 
															  GetComponent<SpriteRenderer>().color.b,
															  1.2f * Mathf.Sin ((Time.time - t0) / life * Mathf.PI));
		}
		
		
		if (Time.time - t0 > life)
		{
			// Calls the private Destroy below, which removes the whole game object, not just this
			// component.
			Destroy ();
		}
	}
	
	public void OnInitialize ()
	{
	}
	
	void Destroy ()
	{
		GameObject.Destroy (gameObject);
	}
}
