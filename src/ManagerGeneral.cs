/*
 * Holds the run's saved state (gold, day, day and kill records), draws a corner HUD, and switches
 * the game between the gameplay and level-up managers. Awake loads saved values from PlayerPrefs
 * and adds extra shield and dog zombie prefabs to the gameplay spawn list according to the saved
 * day. Start opens the level-up phase. ChangePhase ends one manager's session before starting the
 * other and enables only the manager for the new phase. Update handles Escape for the quit panel
 * and, when not on Android, calls WP8CallBack.CreateAd every 30 seconds while an ad is showing.
 */
using UnityEngine;

public class ManagerGeneral : MonoBehaviour {
	public enum Phase {
		Gameplay,
		Levelup	
	}
	public ManagerGameplay mGameplay;
	public ManagerLevelup mLevelup;
	public QuitPanel quitPanel;
	public Transform adBanner;
	
	public Phase phase;
	public GUIStyle stylePanel;
	public GUIStyle styleText;
	public Rect rectCornerPanel;
	public Rect rectText;
	public int gold;
	public int day;
	public int goldCollectedToday;
	public int kill;
	public int headshot;
	public static int dayRecord;
	public static int killRecord;
	public bool isPaidVersion;
	public bool isAndroid;
	public float t0Ad;
	
	// Use this for initialization
	public void Awake () {
		stylePanel = new GUIStyle();
		stylePanel.normal.background = (Resources.Load ("CornerPanel") as Texture2D);
		styleText = new GUIStyle();
		// Font size scales with screen width from a 1366-pixel base: 23 at 1366 wide, and 11 at
		// 683 wide after truncation.
		styleText.fontSize = (int)(23*Screen.width/1366.0f);
		styleText.normal.textColor = new Color(.8509804f,.7529412f,.6f);
		styleText.alignment = TextAnchor.UpperLeft;
		rectCornerPanel = new Rect(Screen.width*.74f, Screen.height*.0f, Screen.width*.26f, Screen.height*.15f);
		rectText = new Rect(rectCornerPanel.x+Screen.width*.055f, rectCornerPanel.y+Screen.height*.025f, Screen.width*.1f, Screen.height*.1f);
		day = PlayerPrefs.GetInt ("day", 0);
		gold = PlayerPrefs.GetInt ("gold", 0);
		
		dayRecord = PlayerPrefs.GetInt ("dayRecord",0);
		killRecord = PlayerPrefs.GetInt ("killRecord",0);
		goldCollectedToday = 0;
		
		// Each threshold passed adds one more duplicate entry to the list. A saved day of 15 adds
		// the shield prefab twice (days 8 and 15) and the dog prefab twice (days 3 and 12).
		if(day>=8){	mGameplay.zombiePrefs.Add (mGameplay.zombieShieldPref); }
		if(day>=15){mGameplay.zombiePrefs.Add (mGameplay.zombieShieldPref);}
		if(day>=22){	mGameplay.zombiePrefs.Add (mGameplay.zombieShieldPref); }
		if(day>=30){mGameplay.zombiePrefs.Add (mGameplay.zombieShieldPref);}
		
		if(day>=3){	mGameplay.zombiePrefs.Add (mGameplay.zombieDogPref); }
		if(day>=12){	mGameplay.zombiePrefs.Add (mGameplay.zombieDogPref); }
		if(day>=30){	mGameplay.zombiePrefs.Add (mGameplay.zombieDogPref); }
		
		isPaidVersion = false;
		isAndroid = true;
	}
	void Start () {
		ChangePhase(Phase.Levelup);
	}
	
	// Update is called once per frame
	void Update () {
		// Rebuilt each frame from rectCornerPanel, so the text stays aligned to the panel if that
		// rect changes.
		rectText = new Rect(rectCornerPanel.x+Screen.width*.055f, rectCornerPanel.y+Screen.height*.025f, Screen.width*.1f, Screen.height*.1f);
		
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(quitPanel.isShowing && !quitPanel.isOrderPlaced){
				quitPanel.OnDeactivate();
			} else if(!quitPanel.isShowing && !quitPanel.isOrderPlaced){
				quitPanel.OnActivate ();
			} 
		}
		
		
		if(mGameplay.isShowingAd && !isAndroid){ 
			// t0Ad starts at 0, so the first call happens once more than 30 seconds of game time
			// have passed.
			if(Time.time - t0Ad> 30 ) {
				WP8CallBack.CreateAd("");
				t0Ad = Time.time;
			} 
		}
	}
	
	
	void OnGUI(){
		useGUILayout = false;
		// Depth 9 draws behind GUI at lower depths, such as MessagePanel at depth 0.
		GUI.depth = 9;
		GUI.Label (rectCornerPanel, "",stylePanel);
		// Shows the first bunker's gun name, then gold and day on one line, so mLevelup.bunkerList
		// must hold at least one bunker.
		GUI.Label (rectText, mLevelup.bunkerList[0].gun.GetComponent<Gun>().name+"\n\n"+gold.ToString()+"                      "+day.ToString(),styleText);
	
	}
	
	public void ChangePhase(Phase newPhase){
		phase = newPhase;
		switch(phase) {
		case Phase.Gameplay:
			mLevelup.OnSessionEnd();
			mGameplay.OnSessionStart();
			mGameplay.enabled = true;
			mLevelup.enabled = false;
		break;
			
		case Phase.Levelup:
			mGameplay.OnSessionEnd();
			mLevelup.OnSessionStart();
			mGameplay.enabled = false;
			mLevelup.enabled = true;
		break;
		}
			
	}
	
}
