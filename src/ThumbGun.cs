using UnityEngine;

/// <summary>
/// Shop thumb of a gun: bought once with gold, then equipped on its bunker when chosen.
/// </summary>
public class ThumbGun : Thumb {
	public Transform gun;
	public bool isObtained;
	
	public override void Start () {
		base.Start();
		// A weapon owned from the start is not for sale.
		isObtainable = !isObtained;
	}
	
	public override void OnSelect () {
		mLevelup.detailView.GetComponent<DetailView>().OnActivate(this);
		if(isObtained){
			OnEquip();
		}
	}
	
	public override void OnObtain () {
		if(mLevelup.mGeneral.gold>=cost){
			mLevelup.mGeneral.gold -= cost;
			isObtained = true;
			isObtainable = false;
			OnEquip();
		}
	}
	
	public virtual void OnEquip () {
		bunker.gun = gun;
	}
}
