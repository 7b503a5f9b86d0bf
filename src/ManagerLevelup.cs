/*
 * Runs the between-days level-up screen. It lays out two scroll views and a detail view relative
 * to screen size. Every frame it keeps the bunker arrow indicators, the start panel, the ad and
 * the rate panel in step with whether the first scroll view is open. OnSessionEnd saves barrier
 * hp, gold and day, then advances the day and recomputes difficulty from it. OnSessionStart
 * records a new day high, schedules the artillery, rate, pin and pro prompts on set days, and
 * restores barrier hp and the background music. The static DarkenImage helper is also used by
 * other classes to build pressed-button textures.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManagerLevelup : MonoBehaviour {
	public enum ThumbType1 {
		Training,
		Weapon,
		NumOfItems
	}
	
	public enum ThumbType2 {
		Aim,
		HeadShot,
		Critical,
		Pierce,
		Reload,
		Repair,
		Toolbox,
		NumOfItems
	}
	
	public ManagerGeneral mGeneral;
	public Transform thumbGun;
	public Transform thumbGrenade;
	public Transform thumbConstruct;
	public Transform thumbWeaponUpgrade;
	public Transform thumbGrenadeUpgrade;
	public Transform thumbTraining;
	public Transform thumbAim;
	public Transform thumbHeadShot;
	public Transform thumbBarrierRepair;
	public Transform thumbFastReload;
	public Transform thumbCritical;
	public Transform thumbRepair;
	public Transform thumbAIRepair;
	public Transform thumbPierce;
	public Transform thumbCoin;
	public Transform thumbSwiftThrower;
	public Transform thumbArty;
	public Transform bunker;
	public Transform scrollView1;
	public Transform scrollView2;
	public Transform detailView;
	public List<Bunker> bunkerList;
	public StartGamePanel startGP;
	
	public RatePanel ratePanel;
	public PinPanel pinPanel;
	public BuyProPanel buyProPanel;
	public PurchasePanel purchasePanel;
	public MessagePanel messagePanel;
	public PanelArtySkill panelArtySkill;
	
	public Transform labelPref;
	public AudioSource audioBG;
	
	public void Awake () {
		// Numbers each bunker by its list index, so Bunker.num matches its position in bunkerList.
		for(int i=0; i<bunkerList.Count; i++){
			bunkerList[i].num = i;
		}
	}
	
	public void Start () {
		// All layout rects are fractions of the screen size. scrollView2's inner area is 2.3
		// screens tall against 1.0 for scrollView1, so it has further to scroll.
		scrollView1.GetComponent<ScrollView>().rectOriginal = new Rect(Screen.width*.65f, Screen.height*.30f, Screen.width*.12f, Screen.height*.70f);
		scrollView1.GetComponent<ScrollView>().rectScrollView = scrollView1.GetComponent<ScrollView>().rectOriginal;
		scrollView1.GetComponent<ScrollView>().rectScrollInner = new Rect(0,0, Screen.width*.1f, Screen.height*1.0f);
		
		scrollView2.GetComponent<ScrollView>().rectOriginal = new Rect(Screen.width*.51f, Screen.height*.30f, Screen.width*.12f, Screen.height*.70f);
		scrollView2.GetComponent<ScrollView>().rectScrollView = scrollView2.GetComponent<ScrollView>().rectOriginal;
		scrollView2.GetComponent<ScrollView>().rectScrollInner = new Rect(0,0, Screen.width*.1f, Screen.height*2.3f);
		
		
		detailView.GetComponent<DetailView>().rectOriginal = new Rect(Screen.width*.03f, Screen.height*.3f, Screen.width*.46f, Screen.height*.7f);
		// The buy button sits 22% of screen width to the right of the detail view's left edge.
		detailView.GetComponent<DetailView>().rectBuy = new Rect(detailView.GetComponent<DetailView>().rectOriginal.x+Screen.width*.22f, Screen.height*.84f, Screen.width*.13f, Screen.height*.14f);
		detailView.GetComponent<DetailView>().rect = detailView.GetComponent<DetailView>().rectOriginal;		
		
	}
	
	
	void Update () {
		CheckArrowIndicator();
		// Escape closes the first scroll view at once, and the second scroll view and the detail
		// view after 0.1 seconds.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if (scrollView1.GetComponent<ScrollView>().isShowing) { scrollView1.GetComponent<ScrollView>().OnDeactivate(); }
			if (scrollView2.GetComponent<ScrollView>().isShowing) { scrollView2.GetComponent<ScrollView>().OnDeactivateDelayed(0.1f);}
			if (detailView.GetComponent<DetailView>().isShowing) { detailView.GetComponent<DetailView>().OnDeactivateDelayed(0.1f); }
		}
	} 
	
	/// <summary>
	/// Multiplies each pixel's red, green and blue by percentage, leaves alpha as it is, and
	/// returns a new texture. With 0.8, (1, 0.5, 0) becomes (0.8, 0.4, 0). GetPixels requires the
	/// source texture to be readable.
	/// </summary>
	public static Texture2D DarkenImage(Texture2D png, float percentage) {
		Color[] pix = png.GetPixels();
		for (int i = 0; i < pix.Length; i++) {
			pix[i].r *= percentage;
			pix[i].g *= percentage;
			pix[i].b *= percentage;
		}
		Texture2D result = new Texture2D(png.width, png.height);
		result.SetPixels(pix);
		result.Apply();
		return result;
	}
	
	void CheckArrowIndicator () {
		// While the first scroll view is open, every arrow is stopped and only the arrow of the
		// bunker behind the first thumb is restarted. The start and rate panels close unless an
		// order is pending, and on Android or in the free version HideAd is called.
		if(scrollView1.GetComponent<ScrollView>().isShowing) {
			foreach (Bunker b in bunkerList) {
				if(b.arrow.isUpAndDown){
					b.arrow.StopUpAndDown();
				}
			}
			if(!scrollView1.GetComponent<ScrollView>().thumbs[0].GetComponent<Thumb>().bunker.arrow.isUpAndDown){
				scrollView1.GetComponent<ScrollView>().thumbs[0].GetComponent<Thumb>().bunker.arrow.StartUpAndDown();
			}
			if(startGP.isShowing && !startGP.isOrderPlaced){
				startGP.OnDeactivate();
			}
			
			if(mGeneral.isAndroid || !mGeneral.isPaidVersion){
				if(mGeneral.mGameplay.isShowingAd){
					mGeneral.mGameplay.HideAd();
				}
			}
			
			if(ratePanel.isShowing && !ratePanel.isOrderPlaced){
				ratePanel.OnDeactivate();
			}
		}
		
		// While that view is closed, every arrow bounces and the start panel opens unless it is
		// showing or already ordered. ShowAd is called along with it if no ad is showing.
		if(!scrollView1.GetComponent<ScrollView>().isShowing){
			foreach (Bunker b in bunkerList){
				if(!b.arrow.isUpAndDown){
					b.arrow.StartUpAndDown();
				}
			}
			if(!startGP.isShowing && !startGP.isOrderPlaced){
				startGP.OnActivate();
				if(!mGeneral.mGameplay.isShowingAd){
					mGeneral.mGameplay.ShowAd();
				}
				
			}
		}
	}
	
	/// <summary>
	/// Called by name through Invoke, so the method name must stay as it is. The isArtySkillLoaded
	/// check stops the panels from opening again once the skill is loaded.
	/// </summary>
	public void LoadArtySkillDelayed(){
		
		if(!mGeneral.mGameplay.bunkerMe.isArtySkillLoaded){
			panelArtySkill.OnActivateDelayed(0.1f);
			messagePanel.OnActivateDelayed(0.1f);
			messagePanel.str = "Reinforcement arrived! \nAn artillery battalion has arrived the field, they'll give us some much needed fire support.";
			messagePanel.styleText.fontSize = (int)(32*Screen.width/1366.0f);
			mGeneral.mGameplay.bunkerMe.LoadArtySkill();
		}
	}

	public void OnSessionEnd(){
		// Hides bunkers that are not built. It then saves barrier hp, gold and the day just
		// finished before incrementing day, so a reload resumes from the saved day while the
		// difficulty below is computed for the next day.
		foreach (Bunker b in bunkerList){
			b.arrow.StopUpAndDown();
			if(!b.isConstructed){
				b.renderer.enabled = false;
			}
		}
		
		mGeneral.mGameplay.aimDisplay.gameObject.SetActive(true);
		PlayerPrefs.SetFloat ("barrier", mGeneral.mGameplay.barrier.hp);
		PlayerPrefs.SetInt ("gold", mGeneral.gold);
		PlayerPrefs.SetInt ("day", mGeneral.day);
		PlayerPrefs.SetString ("dateSaved", System.DateTime.Now.ToString("dd-MMM-yyyy"));
		
		mGeneral.day += 1;
		
		// Spawn interval uses a factor capped at 37: day 10 gives 2.6·0.94^10 ≈ 1.40 s, with a
		// floor of about 0.26 s. Zombie speed uses a factor capped at 33, so it tops out near
		// 0.5·1.028^33 ≈ 1.24. hpScale is uncapped: day 10 gives 0.95·1.12^10 ≈ 2.95.
		int factor = mGeneral.day;
		if(factor>37) {factor = 37;}
		mGeneral.mGameplay.tTillNextZombieAverage = 2.6f*Mathf.Pow(0.94f, factor); //Difficulty Scale 
		if(factor>33){factor = 33;}
		mGeneral.mGameplay.zSpeedAverage = 0.50f*Mathf.Pow(1.028f,factor);
		mGeneral.mGameplay.hpScale = 0.95f*Mathf.Pow(1.12f,mGeneral.day);
		
		// Adds one more shield or dog entry on the day a threshold is reached, matching the
		// thresholds ManagerGeneral.Awake applies to a loaded day.
		if(factor==8 || factor==15 || factor==22 || factor==30) {mGeneral.mGameplay.zombiePrefs.Add(mGeneral.mGameplay.zombieShieldPref);}
		if(factor==3 || factor==12 || factor==30 || factor==40) {mGeneral.mGameplay.zombiePrefs.Add(mGeneral.mGameplay.zombieDogPref);}
	}
	
	public void OnSessionStart () {
		//if new record for day, note it
		if(mGeneral.day>PlayerPrefs.GetInt ("dayRecord",0)){
			PlayerPrefs.SetInt ("dayRecord",mGeneral.day);
			ManagerGeneral.dayRecord = mGeneral.day;
		}
		
		// From day 7 on, artillery is offered through a 0.1-second Invoke.
		if(mGeneral.day >= 7 && !mGeneral.mGameplay.bunkerMe.isArtySkillLoaded){
			Invoke("LoadArtySkillDelayed", 0.1f);
		}
		
		if(mGeneral.day ==4 || mGeneral.day==20 || mGeneral.day==30){
			// A missing RatePrompt key reads as 0, so the rate panel opens on days 4, 20 and 30
			// until that key is set to a nonzero value.
			if(PlayerPrefs.GetInt("RatePrompt")==0){
				ratePanel.OnActivateDelayed(0.03f); 
			}
		}
		
		if(!mGeneral.isAndroid){
			if(mGeneral.day ==15 || mGeneral.day==25){ pinPanel.OnActivateDelayed(0.02f); }
		}
		
		if(!mGeneral.isAndroid){
			if(mGeneral.day ==12 || mGeneral.day==22){ 
				buyProPanel.OnActivateDelayed(0.03f);
				buyProPanel.str = "The full version provides unlimited ads free gameplay. \n \nWould you like to download?";
				
			}
		}
		
		foreach (Bunker b in bunkerList){
			b.arrow.StartUpAndDown();
			// Shows again the bunkers that OnSessionEnd hid.
			if(!b.renderer.enabled){
				b.renderer.enabled = true;
			}
		}
		// Restores the barrier hp saved at the end of the last session, or 100 if none was saved.
		mGeneral.mGameplay.barrier.hp = PlayerPrefs.GetFloat ("barrier", 100);
		
		
		// Only a stored volume of exactly 1 plays the music; any other value mutes it.
		if(PlayerPrefs.GetFloat("volume", 1)==1){
			audioBG.Play();
			audioBG.volume = 1;
		} else{
			audioBG.volume = 0;
		}
		
	}
}
