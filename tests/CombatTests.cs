/*
 * Drives the gameplay scene through the test host and checks a day's cycle: starting a day saves
 * and raises the difficulty, zombies walk and die to taps, the day closes with a summary, and
 * artillery strikes once. Game.Start wipes the saved values first, so the tests share no save.
 */
using UnityEngine;
using Xunit;
using static Game;

public class CombatTests {
	/// <summary>
	/// Waits after loading so that the start panel is drawn; Tap looks a button up by its drawn
	/// texture and finds none before it appears.
	/// </summary>
	static ManagerGeneral StartDay (int day) {
		Start ("SceneGameplay");
		ManagerGeneral mGeneral = Find<ManagerGeneral> ("ManagerGeneral");
		mGeneral.day = day;
		Run ("wait 0.3");
		Tap ("ButtonStartNextLevel");
		return mGeneral;
	}

	static Zombie Spawn (ManagerGameplay mGameplay, Transform pref) {
		Zombie z = (Object.Instantiate (pref) as Transform).GetComponent<Zombie> ();
		mGameplay.zombies.Add (z);
		return z;
	}

	[Fact]
	public void StartNextDaySavesThenRaisesTheDifficulty () {
		ManagerGeneral mGeneral = StartDay (7);
		ManagerGameplay mGameplay = mGeneral.mGameplay;
		// The save is written before the day is raised, so the stored day is 7 while the manager
		// holds 8.
		Assert.Equal (7, PlayerPrefs.GetInt ("day"));
		Assert.Equal (0, PlayerPrefs.GetInt ("gold"));
		Assert.Equal (100, PlayerPrefs.GetFloat ("barrier"));
		Assert.Equal (System.DateTime.Now.ToString ("dd-MMM-yyyy"), PlayerPrefs.GetString ("dateSaved"));
		Assert.Equal (8, mGeneral.day);
		Assert.Equal (2.6f * Mathf.Pow (0.94f, 8), mGameplay.tTillNextZombieAverage, 4);
		Assert.Equal (0.5f * Mathf.Pow (1.028f, 8), mGameplay.zSpeedAverage, 4);
		Assert.Equal (0.95f * Mathf.Pow (1.12f, 8), mGameplay.hpScale, 4);
		Assert.Equal ("ZombieShield", mGameplay.zombiePrefs[mGameplay.zombiePrefs.Count - 1].name);
		Assert.True (mGameplay.enabled);
		Assert.False (mGeneral.mLevelup.enabled);
		Assert.True (mGameplay.aimDisplay.gameObject.activeSelf);

		mGeneral = StartDay (39);
		// At day 40 the expected exponents stop at 37 and 33, while hp keeps 40; hp, about 0.95 ×
		// 93 ≈ 88, is checked to only two places.
		Assert.Equal (2.6f * Mathf.Pow (0.94f, 37), mGeneral.mGameplay.tTillNextZombieAverage, 4);
		Assert.Equal (0.5f * Mathf.Pow (1.028f, 33), mGeneral.mGameplay.zSpeedAverage, 4);
		Assert.Equal (0.95f * Mathf.Pow (1.12f, 40), mGeneral.mGameplay.hpScale, 2);
		Assert.Single (mGeneral.mGameplay.zombiePrefs);
	}

	[Fact]
	public void ZombiesWalkToTheBarrierAndTapsKillThem () {
		ManagerGameplay mGameplay = StartDay (0).mGameplay;
		ManagerGeneral mGeneral = mGameplay.mGeneral;
		Run ("wait 3");
		Zombie z = mGameplay.zombies[0];
		float x = z.transform.position.x;
		Run ("wait 1");
		Assert.True (z.transform.position.x < x);

		z.transform.position = new Vector3 (3.5f, 2, 0);
		Run ("wait 1");
		Assert.True (mGameplay.barrier.hp < 100);

		// Game.Tap maps world units to pixels at 100 per unit, so (3.5, 2) becomes a click at 350,
		// Screen.height − 200. A body tap leaves the zombie alive, and a tap 0.6 units higher is a
		// headshot that kills and pays 10 gold.
		Tap (z.transform.position);
		Assert.Equal (1, Count ("Shell(Clone)"));
		Assert.Equal (1, Count ("Smoke(Clone)"));
		Assert.Equal (0, mGeneral.kill);
		Tap (z.transform.position + new Vector3 (0, 0.6f, 0));
		Assert.Equal (1, mGeneral.kill);
		Assert.Equal (1, mGeneral.headshot);
		Assert.Equal (10, mGeneral.gold);
		Assert.Equal (10, mGeneral.goldCollectedToday);

		Zombie shield = Spawn (mGameplay, mGameplay.zombieShieldPref);
		shield.transform.position = new Vector3 (6, 5, 0);
		float hp = shield.hp;
		// The shield takes the shot without losing hp and only throws a metal splash, which is
		// gone within 0.15 seconds.
		Tap (shield.transform.position);
		Run ("wait 0.05");
		Assert.Equal (hp, shield.hp);
		Assert.Equal (1, Count ("MetalSplash(Clone)"));
		Run ("wait 0.1");
		Assert.Equal (0, Count ("MetalSplash(Clone)"));
		Run ("wait 0.7");
		Assert.Equal (0, Count ("Smoke(Clone)"));
		Assert.Equal (3, Count ("Shell(Clone)"));
		Run ("wait 0.5");
		Assert.Equal (0, Count ("Shell(Clone)"));
	}

	[Fact]
	public void TheDayEndsWithTheSummaryAndGoesBackToUpgrades () {
		ManagerGameplay mGameplay = StartDay (2).mGameplay;
		ManagerGeneral mGeneral = mGameplay.mGeneral;
		// With one zombie per day this kill ends the day, and the summary then shows the kill
		// count 1 and the day's gold.
		mGameplay.zombiesPerDay = 1;
		Run ("wait 2.5");
		Zombie z = mGameplay.zombies[0];
		z.transform.position = new Vector3 (3.5f, 2, 0);
		Run ("wait 1");
		Tap (z.transform.position + new Vector3 (0, 0.6f, 0));
		Tap (z.transform.position + new Vector3 (0, 0.6f, 0));
		float hp = mGameplay.barrier.hp;
		Assert.True (hp < 100);
		Run ("wait 0.6");
		Assert.Contains (GUI.drawn, d => d.text == "1");
		Assert.Contains (GUI.drawn, d => d.text == mGeneral.goldCollectedToday.ToString ());
		Tap ("ButtonAwesome");
		Run ("wait 0.4");
		Assert.Equal (ManagerGeneral.Phase.Levelup, mGeneral.phase);
		Assert.Equal (mGeneral.gold, PlayerPrefs.GetInt ("gold"));
		Assert.Equal (3, PlayerPrefs.GetInt ("dayRecord"));
		Assert.Equal (hp, mGameplay.barrier.hp, 1);
		Run ("wait 0.3");
		Assert.NotNull (Drawn ("GameStartPanel"));
	}

	[Fact]
	public void ArtilleryFromDaySevenStrikesEveryZombieOnceADay () {
		// Day 7 is stored before loading, so the reinforcement notice appears and holds the time
		// scale at 0 until Got it is tapped.
		Start ("SceneGameplay", ("day", 7));
		Run ("wait 1");
		Assert.Contains (GUI.drawn, d => d.text.StartsWith ("Reinforcement arrived!"));
		Assert.Equal (0, Time.timeScale);
		Tap ("ButtonGotIt");
		Assert.Equal (1, Time.timeScale);
		Run ("wait 0.4");
		Assert.Null (Drawn ("ButtonArty"));

		Tap ("ButtonStartNextLevel");
		ManagerGameplay mGameplay = Find<ManagerGameplay> ("ManagerGameplay");
		Spawn (mGameplay, mGameplay.zombieShieldPref).hp = 100;
		Zombie b = Spawn (mGameplay, mGameplay.zombieDogPref);
		b.hp = 1000;
		Run ("wait 0.1");
		Tap ("ButtonArty");
		Assert.Equal (1, mGameplay.mGeneral.kill);
		// One strike kills the 100-hp shield and takes 300 from the dog's 1000, and the button is
		// then gone for the rest of the day.
		Assert.Equal (700, b.hp);
		Run ("wait 0.1");
		Assert.Null (Drawn ("ButtonArty"));
	}
}
