using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs a combat day: spawns the day's zombies from the pool, shoots the equipped gun where the
/// player taps, and brings in the summary when the last zombie is dead.
/// </summary>
public class ManagerGameplay : MonoBehaviour {
	public ManagerGeneral mGeneral;
	public List<Transform> zombiePrefs;
	public Transform zombieShieldPref;
	public Transform zombieDogPref;
	public BunkerMe bunkerMe;
	public Barrier barrier;
	public Transform aimDisplay;
	public SummaryPanel summaryPanel;
	public GUIStyle styleMask;
	
	// Set each day by ManagerLevelup.OnSessionEnd.
	public float tTillNextZombieAverage;
	public float zSpeedAverage;
	public float hpScale;
	
	public int zombiesPerDay;
	public int zombiesSpawned;
	public float t0Spawn;
	public float tTillNextZombie;
	public List<Zombie> zombies;
	public bool isShowingAd;
	
	void Awake () {
		styleMask = new GUIStyle();
		styleMask.normal.background = (Resources.Load ("TouchMask") as Texture2D);
	}
	
	void Update () {
		if(zombiesSpawned<zombiesPerDay && Time.time-t0Spawn>tTillNextZombie){
			zombies.Add ((Instantiate(zombiePrefs[Random.Range(0, zombiePrefs.Count)]) as Transform).GetComponent<Zombie>());
			zombiesSpawned += 1;
			t0Spawn = Time.time;
			// Gaps vary about the day's average.
			tTillNextZombie = tTillNextZombieAverage*Random.Range(0.5f, 1.5f);
		}
		
		if(Input.GetMouseButtonDown(0)){
			Vector3 p = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			aimDisplay.position = p;
			bunkerMe.gun.GetComponent<Gun>().Fire(p, zombies);
		}
	}
	
	public void OnZombieKilled (Zombie z, bool isHeadshot) {
		mGeneral.kill += 1;
		if(isHeadshot){
			mGeneral.headshot += 1;
		}
		mGeneral.gold += z.gold;
		mGeneral.goldCollectedToday += z.gold;
		zombies.Remove(z);
		Destroy(z.gameObject);
		
		// The day ends with its last zombie; the barrier keeps the hp that it has left.
		if(zombiesSpawned==zombiesPerDay && zombies.Count==0){
			PlayerPrefs.SetFloat ("barrier", barrier.hp);
			summaryPanel.OnActivate();
		}
	}
	
	public void ShowAd () {
		mGeneral.adBanner.gameObject.SetActive(true);
		isShowingAd = true;
	}
	
	public void HideAd () {
		mGeneral.adBanner.gameObject.SetActive(false);
		isShowingAd = false;
	}
	
	public void OnSessionStart () {
		mGeneral.kill = 0;
		mGeneral.headshot = 0;
		mGeneral.goldCollectedToday = 0;
		zombiesSpawned = 0;
		t0Spawn = Time.time;
		tTillNextZombie = tTillNextZombieAverage;
	}
	
	public void OnSessionEnd () {
		foreach(Zombie z in zombies){
			Destroy(z.gameObject);
		}
		zombies.Clear();
		aimDisplay.gameObject.SetActive(false);
	}
}
