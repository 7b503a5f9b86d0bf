/*
 * Runs the main menu. It builds button styles from Resources textures with darkened pressed
 * states, draws the play, resume, rate, share, contact, pin and music buttons with immediate-mode
 * GUI, and plays random zombie sounds at random intervals. The saved day decides whether Play
 * warns first or loads the gameplay scene directly, and whether Resume is drawn. The music button
 * toggles the volume, stored as 1 or 0 under "volume", which ManagerLevelup reads when a session
 * starts. Escape closes an open panel before it quits.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManagerMain : MonoBehaviour {
	public GUIStyle stylePlay;
	public GUIStyle styleResume;
	public GUIStyle styleRate;
	public GUIStyle styleShare;
	public GUIStyle styleContact;
	public GUIStyle styleMusic;
	public GUIStyle stylePin;
	public Rect rectPlay;
	public Rect rectResume;
	public Rect rectRate;
	public Rect rectShare;
	public Rect rectContact;
	public Rect rectMusic;
	public Rect rectPin;
	public LoadPanel loadPanel;
	public WarningDeletePanel warningPanel;
	public AudioSource audioClick;
	public AudioSource audioBG;
	public AudioSource audioRoar;
	public List<AudioSource> zombieAudioList;
	
	public float t0LastAudio;
	public float tTillNextAudio;
	
	public Transform loadingSign;
	public int day;
	
	
	public void Awake () {
		stylePlay = new GUIStyle();
		stylePlay.normal.background = (Resources.Load ("ButtonPlay") as Texture2D);
		// Each button's pressed look is its normal texture darkened to 80% by
		// ManagerLevelup.DarkenImage.
		stylePlay.active.background = ManagerLevelup.DarkenImage(stylePlay.normal.background, 0.8f);
		styleResume = new GUIStyle();
		styleResume.normal.background = (Resources.Load ("ButtonResume") as Texture2D);
		styleResume.active.background = ManagerLevelup.DarkenImage(styleResume.normal.background, 0.8f);
		styleRate = new GUIStyle();
		styleRate.normal.background = (Resources.Load ("ButtonRate") as Texture2D);
		styleRate.active.background = ManagerLevelup.DarkenImage(styleRate.normal.background, 0.8f);
		styleShare = new GUIStyle();
		styleShare.normal.background = (Resources.Load ("ButtonShare") as Texture2D);
		styleShare.active.background = ManagerLevelup.DarkenImage(styleShare.normal.background, 0.8f);
		styleContact = new GUIStyle();
		styleContact.normal.background = (Resources.Load ("ButtonContact") as Texture2D);
		styleContact.active.background = ManagerLevelup.DarkenImage(styleContact.normal.background, 0.8f);
		styleMusic = new GUIStyle();
		styleMusic.normal.background = (Resources.Load ("ButtonMusicOn") as Texture2D);
		styleMusic.active.background = ManagerLevelup.DarkenImage(styleMusic.normal.background, 0.8f);
		stylePin = new GUIStyle();
		stylePin.normal.background = (Resources.Load ("ButtonPin") as Texture2D);
		stylePin.active.background = ManagerLevelup.DarkenImage(stylePin.normal.background, 0.8f);
		day = PlayerPrefs.GetInt("day", 0);
		
		float volume = PlayerPrefs.GetFloat ("volume", 1);
		// A volume of exactly 1 means sound on. When muted, the ambient timer is set to 999
		// seconds so zombie sounds are pushed far out, and the music icon switches to its off
		// texture.
		if(volume == 1){
			audioBG.volume = 1;
			audioRoar.volume = 1;
			tTillNextAudio = Random.Range (0.2f,3f);
		} else {
			audioBG.volume = 0;
			audioRoar.volume = 0;
			tTillNextAudio = 999;
			styleMusic.normal.background = (Resources.Load ("ButtonMusicOff") as Texture2D);
			styleMusic.active.background = ManagerLevelup.DarkenImage(styleMusic.normal.background, 0.8f);
		}
	}
	
	void Start(){
		WP8CallBack.FireOpenUrlGetData("");
	}
	
	void Update () {
		// Rects are rebuilt each frame from the current screen size. Heights come from screen
		// width, so the main buttons keep a 2:1 shape (0.18 by 0.09 of the width).
		rectResume = new Rect(Screen.width*.40f, Screen.height*.6f, Screen.width*.18f,  Screen.width*.09f);
		rectPlay = new Rect(Screen.width*.20f, Screen.height*.6f, Screen.width*.18f,  Screen.width*.09f);		
		rectRate = new Rect(Screen.width*.60f, Screen.height*.6f, Screen.width*.18f,  Screen.width*.09f);		
		rectShare = new Rect(Screen.width*.295f, Screen.height*.76f, Screen.width*.086f,  Screen.width*.08f);
		rectContact = new Rect(Screen.width*.2f, Screen.height*.76f, Screen.width*.086f,  Screen.width*.08f);
		rectMusic = new Rect(Screen.width*.695f, Screen.height*.76f, Screen.width*.086f,  Screen.width*.08f);
		rectPin = new Rect(Screen.width*.6f, Screen.height*.76f, Screen.width*.086f,  Screen.width*.08f);
		
		// Escape closes the load panel first, then the warning panel, and only quits when neither
		// is showing.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(loadPanel.isShowing){
				loadPanel.OnDeactivate();
				audioClick.Play();
			} else if(warningPanel.isShowing){
				warningPanel.OnDeactivate();
				audioClick.Play();
			} 
			else {
				Application.Quit();
				audioClick.Play();
			}
		}
		
		// Plays a random zombie sound, then waits a random 0.5 to 3 seconds before the next. The
		// integer Random.Range excludes its upper bound, so every list entry can be picked; the
		// list must not be empty.
		if(Time.time-t0LastAudio>tTillNextAudio){
			zombieAudioList[Random.Range (0, zombieAudioList.Count)].Play();
			t0LastAudio = Time.time;
			tTillNextAudio = Random.Range(0.5f, 3);
		}
	}
	
	public void OnGUI(){
		// While either panel is showing or has an order pending, no menu button is drawn, so none
		// can be clicked through it.
		if(loadPanel.isShowing || loadPanel.isOrderPlaced || warningPanel.isShowing || warningPanel.isOrderPlaced){
			return;
		}
		
		if(GUI.Button(rectPlay, "", stylePlay)){
			// With a saved game the warning panel asks first. Otherwise the loading sign shows and
			// LoadScene runs by name after 0.4 seconds.
			if(day>=1 ){
				warningPanel.OnActivate();
			} else{
				Invoke ("LoadScene", 0.4f);
				loadingSign.GetComponent<Loading>().OnActivate();
			}
			audioClick.Play();
		}
		
		// The && short-circuits, so Resume is not drawn at all without a saved game.
		if(day>=1 && GUI.Button(rectResume, "", styleResume)){
				loadPanel.OnActivate();
				audioClick.Play();
		}
		
		if(GUI.Button(rectRate, "", styleRate)){
			WP8CallBack.FireOpenUrlRate("");
			audioClick.Play();
		}
		if(GUI.Button(rectShare, "", styleShare)){
			WP8CallBack.FireOpenUrlShare("");
			audioClick.Play();
		}
		if(GUI.Button(rectContact, "", styleContact)){
			WP8CallBack.FireOpenUrlContact("");
			audioClick.Play();
		}
		if(GUI.Button(rectPin, "", stylePin)){
			WP8CallBack.Pin("");
			audioClick.Play();
		}
		if(GUI.Button(rectMusic, "", styleMusic)){
			// The current background volume serves as the toggle's state.
			if(audioBG.volume==0){
				audioBG.volume = 1;
				audioRoar.volume = 1;
				tTillNextAudio = Random.Range (0.2f,3f);
				PlayerPrefs.SetFloat("volume", 1);
				styleMusic.normal.background = (Resources.Load ("ButtonMusicOn") as Texture2D);
				styleMusic.active.background = ManagerLevelup.DarkenImage(styleMusic.normal.background, 0.8f);
			} else {
				audioBG.volume = 0;
				audioRoar.volume = 0;
				tTillNextAudio = 999;
				PlayerPrefs.SetFloat("volume", 0);
				styleMusic.normal.background = (Resources.Load ("ButtonMusicOff") as Texture2D);
				styleMusic.active.background = ManagerLevelup.DarkenImage(styleMusic.normal.background, 0.8f);
			}
			audioClick.Play();
		}
	}
	
	public void LoadScene(){
		// The scene name must match a scene included in the build.
		Application.LoadLevel("SceneGameplay");
	}
}
