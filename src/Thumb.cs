/*
 * Base component for selectable thumbnails: it finds ManagerLevelup in Awake, marks itself
 * obtainable, and leaves OnSelect and OnObtain empty for subclasses. ScrollView draws styleThumb
 * and calls OnSelect on click.
 */
using UnityEngine;
using System.Collections.Generic;

public class Thumb : MonoBehaviour 
{
	public ManagerLevelup mLevelup;
	
	public GUIStyle styleThumb;
	public GUIStyle styleDetail;
	
	public string detailText1;
	public string detailText2;
	
	public bool isActive;
	public bool isObtainable;
	
	public Bunker bunker;
	public List<Transform> thumbsSec;
	
	public int cost;
	public string name_;
	
	public virtual void Awake ()
	{
		mLevelup = GameObject.Find ("ManagerLevelup").GetComponent<ManagerLevelup>();
		
		isObtainable = true;
	}
	
	// Use this for initialization
	public virtual void Start () 
	{
		isObtainable = true;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
	}
	
	public virtual void OnObtain ()
	{
		
	}
	
	public virtual void OnSelect ()
	{
		
	}

}
