using UnityEngine;

/// <summary>
/// The primary "Weapon" thumb (ManagerLevelup.ThumbType1.Weapon): opens the second scroll view
/// with its guns and grenades.
/// </summary>
public class ThumbWeapon : Thumb {
	public override void OnSelect () {
		mLevelup.scrollView2.GetComponent<ScrollView>().OnActivate(thumbsSec);
	}
}
