/*
 * A spinning spent-casing sprite that flies up and to the right, falls under a constant pull, and
 * destroys itself 1.2 s after Awake.
 */
using UnityEngine;
using System;

public class Shell : MonoBehaviour 
{
	public Vector3 speed3D;
	
	public float speedAngular;
	public float life;
	public float t0;
	
	public void Awake ()
	{
		life = 1.2f;
		t0 = Time.time;
		
		speed3D = new Vector3 (1.5f, 2, 0);
		// Spin is clockwise at 300 to 500 degrees per second, picked once per shell.
		speedAngular = -400 + UnityEngine.Random.Range (-100f, 100f);
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.eulerAngles += new Vector3 (0, 0, speedAngular * Time.deltaTime);
		speed3D -= new Vector3 (0f, 3, 0) * Time.deltaTime;
		transform.position += speed3D * Time.deltaTime;
		
		if (Time.time - t0 > life)
		{
			GameObject.Destroy (gameObject);
		}
	}
}
