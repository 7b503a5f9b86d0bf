using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's bunker, first in bunkerList, with its primary shop thumbs and the artillery skill.
/// </summary>
public class BunkerMe : Bunker {
	public List<Transform> thumbsPri;
	public bool isArtySkillLoaded;
	
	public void OnSelect () {
		GameObject.Find("ManagerLevelup").GetComponent<ManagerLevelup>().scrollView1.GetComponent<ScrollView>().OnActivate(thumbsPri);
	}
	
	public void LoadArtySkill () {
		isArtySkillLoaded = true;
	}
}
