using UnityEngine;

/// <summary>
/// Shop thumb of a grenade: bought and equipped as a gun is, on the bunker's grenade.
/// </summary>
public class ThumbGrenade : ThumbGun {
	public Transform grenade;
	
	public override void OnEquip () {
		bunker.grenade = grenade;
	}
}
