using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A weapon on a bunker; its object's name is the weapon's name.
/// </summary>
public class Gun : MonoBehaviour {
	public float damage;
	public Transform shellPref;
	public Transform smokePref;
	
	/// <summary>
	/// Fires at a point of the game world: a shell and a puff of smoke at the gun, and the damage to
	/// the first zombie there.
	/// </summary>
	public void Fire (Vector3 p, List<Zombie> zombies) {
		(Instantiate(shellPref) as Transform).position = transform.position;
		(Instantiate(smokePref) as Transform).position = transform.position;
		foreach(Zombie z in zombies){
			if(z.OnHit(p, damage)){
				break;
			}
		}
	}
}
