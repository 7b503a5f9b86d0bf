/*
 * Checks the upgrade phase of the gameplay scene: restoring a save, the weapon shop, scrolling,
 * the escape key, the rate prompt and the prompts that stay off. The game is driven only by taps,
 * drags, keys and waits, and each Game.Start resets the saved values.
 */
using UnityEngine;
using Xunit;
using static Game;

public class UpgradeTests {
	[Fact]
	public void SceneStartRestoresTheSaveAndOpensTheUpgradePhase () {
		// Loading a day-22 save raises the stored record from 3 to 22 and gives six zombie prefabs
		// to spawn from, three shields and two dogs.
		Start ("SceneGameplay", ("day", 22), ("gold", 777), ("dayRecord", 3));
		ManagerGeneral mGeneral = Find<ManagerGeneral> ("ManagerGeneral");
		Assert.Equal (ManagerGeneral.Phase.Levelup, mGeneral.phase);
		Assert.Equal (22, PlayerPrefs.GetInt ("dayRecord"));
		Assert.Equal (100, mGeneral.mGameplay.barrier.hp);
		Assert.Equal (6, mGeneral.mGameplay.zombiePrefs.Count);
		Assert.Equal (3, mGeneral.mGameplay.zombiePrefs.FindAll (z => z.name == "ZombieShield").Count);
		Assert.Equal (2, mGeneral.mGameplay.zombiePrefs.FindAll (z => z.name == "ZombieDog").Count);
		Assert.True (mGeneral.mLevelup.bunkerList.TrueForAll (b => b.arrow.isUpAndDown));
		Run ("wait 0.3");
		Assert.NotNull (Drawn ("GameStartPanel"));
		Assert.Contains (GUI.drawn, d => d.text.StartsWith ("Pistol\n\n777 ") && d.text.EndsWith (" 22"));
		Assert.True (mGeneral.adBanner.gameObject.activeSelf);
	}

	[Fact]
	public void ShopBuysAndEquipsWeapons () {
		Start ("SceneGameplay", ("gold", 2000));
		ManagerGeneral mGeneral = Find<ManagerGeneral> ("ManagerGeneral");
		Tap ("ButtonBuyWeapon");
		Run ("wait 0.5");
		Assert.NotNull (Drawn ("ThumbWeapon"));
		Assert.False (mGeneral.mGameplay.isShowingAd);
		Tap ("ThumbRifle");
		Run ("wait 0.2");
		Assert.NotNull (Drawn ("DetailRifle"));
		// The rifle costs 1500 here: 2000 gold leaves 500, and the rifle is equipped in the first
		// bunker at once.
		Tap ("ButtonBuy");
		Run ("wait 0.1");
		Assert.Equal (500, mGeneral.gold);
		Assert.Equal ("Rifle", mGeneral.mLevelup.bunkerList[0].gun.name);
		Assert.Null (Drawn ("ButtonBuy"));
		// Drawn rects grow y downward, so the green tick lies below the rifle thumb and the yellow
		// one above it.
		Assert.True (Drawn ("tickGreen").rect.y > Drawn ("ThumbRifle").rect.y);
		Assert.True (Drawn ("tickYellow").rect.y < Drawn ("ThumbRifle").rect.y);

		mGeneral.gold = 100;
		Tap ("ThumbShotgun");
		Run ("wait 0.2");
		// With 100 gold, buying the shotgun changes neither the gold nor the gun, while an owned
		// pistol is equipped by tapping its thumb alone.
		Tap ("ButtonBuy");
		Assert.Equal (100, mGeneral.gold);
		Assert.Equal ("Rifle", mGeneral.mLevelup.bunkerList[0].gun.name);

		Tap ("ThumbPistol");
		Assert.Equal ("Pistol", mGeneral.mLevelup.bunkerList[0].gun.name);
	}

	[Fact]
	public void DraggingAScrollViewMovesAndGlidesWithoutATap () {
		Start ("SceneGameplay");
		Tap ("ButtonBuyWeapon");
		Run ("wait 1");
		ScrollView view = Find<ScrollView> ("ScrollView2");
		// A drag up of 200 pixels scrolls the view by over 100. After release the view keeps
		// gliding, and the drag opens no detail view.
		Run ("drag 750 650 750 450");
		float dragged = view.scrollPosition.y;
		Assert.True (dragged > 100);
		Run ("wait 0.5");
		Assert.True (view.scrollPosition.y > dragged);
		Assert.False (Find<DetailView> ("DetailView").isShowing);
	}

	[Fact]
	public void EscapeClosesTheShopElseTogglesTheQuitPanel () {
		Start ("SceneGameplay");
		Tap ("ButtonBuyWeapon");
		Run ("wait 0.5");
		Tap ("ThumbPistol");
		Run ("wait 0.2");
		// Escape first closes the shop and its detail back to the start panel. Later escapes
		// toggle the quit panel, which holds the time scale at 0 while it is open.
		Run ("key escape");
		Run ("wait 0.6");
		Assert.Null (Drawn ("ScrollPanel"));
		Assert.Null (Drawn ("DetailPistol"));
		Assert.Null (Drawn ("GameOverSharePanel"));
		Assert.NotNull (Drawn ("GameStartPanel"));

		Run ("key escape");
		Run ("wait 0.6");
		Assert.NotNull (Drawn ("GameOverSharePanel"));
		Assert.Equal (0, Time.timeScale);
		Run ("key escape");
		Run ("wait 0.6");
		Assert.Null (Drawn ("GameOverSharePanel"));
		Assert.Equal (1, Time.timeScale);

		Run ("key escape");
		Run ("wait 0.1");
		Tap ("ButtonNo");
		Run ("wait 1");
		Assert.Null (Drawn ("GameOverSharePanel"));
		Assert.Equal (1, Time.timeScale);

		Run ("key escape");
		Run ("wait 0.6");
		Tap ("ButtonYes");
		Assert.True (Logged ("load SceneMain"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void RatePromptOnDayFourUntilRated () {
		Start ("SceneGameplay", ("day", 4));
		Run ("wait 0.4");
		Tap ("ButtonNo");
		Run ("wait 0.4");
		Assert.Null (Drawn ("RatePanel"));
		Assert.Equal (0, PlayerPrefs.GetInt ("RatePrompt"));

		// Start wipes the save, so RatePrompt is unset again and the day-20 prompt shows even
		// after the earlier No.
		Start ("SceneGameplay", ("day", 20));
		Run ("wait 0.4");
		Tap ("ButtonYes");
		Assert.Equal (1, PlayerPrefs.GetInt ("RatePrompt"));
		Assert.True (Logged ("WP8CallBack.FireOpenUrlRate"));

		Engine.Load ("SceneGameplay");
		Run ("wait 0.5");
		Assert.Null (Drawn ("RatePanel"));
	}

	[Fact]
	public void PromptsBehindTheFlagsStayOff () {
		Start ("SceneGameplay", ("day", 15));
		ManagerGeneral mGeneral = Find<ManagerGeneral> ("ManagerGeneral");
		// Waits 31 seconds at day 15 to show that no ad is created and that the pin panel does not
		// open on its own.
		Run ("wait 31");
		Assert.False (Logged ("WP8CallBack.CreateAd"));
		Assert.False (mGeneral.mLevelup.pinPanel.isShowing);
		Start ("SceneGameplay", ("day", 12));
		Run ("wait 1");
		Assert.False (Find<BuyProPanel> ("BuyProPanel").isShowing);
		Tap ("ButtonGotIt");

		mGeneral = Find<ManagerGeneral> ("ManagerGeneral");
		mGeneral.day = 8;
		// With isInTrial set on day 8, starting the day still goes straight into gameplay.
		mGeneral.mLevelup.startGP.isInTrial = true;
		Tap ("ButtonStartNextLevel");
		Assert.Equal (ManagerGeneral.Phase.Gameplay, mGeneral.phase);

		mGeneral.mLevelup.pinPanel.OnActivate ();
		Run ("wait 0.5");
		Tap ("ButtonYes");
		Assert.True (Logged ("WP8CallBack.Pin"));
	}
}
