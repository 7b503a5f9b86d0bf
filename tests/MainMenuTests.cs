/*
 * Checks the main menu: image darkening, the play and resume paths with or without a save, the
 * phone buttons, the music switch and the escape key. Each test starts from Game.Start, which
 * clears all saved values and then stores only the given ints.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MainMenuTests {
	[Fact]
	public void DarkenImageScalesColourAndKeepsAlpha () {
		// For a 1×2 texture, the first pixel is scaled by 0.8 to (0.8, 0.4, 0.2) and keeps its
		// alpha of 0.6. The source's pixels stay unchanged, so DarkenImage returns a new texture.
		Texture2D png = new Texture2D (1, 2);
		png.SetPixels (new[] { new Color (1, 0.5f, 0.25f, 0.6f), new Color (0, 1, 1, 1) });
		Color[] pix = ManagerLevelup.DarkenImage (png, 0.8f).GetPixels ();
		Assert.Equal (0.8f, pix[0].r, 4);
		Assert.Equal (0.4f, pix[0].g, 4);
		Assert.Equal (0.2f, pix[0].b, 4);
		Assert.Equal (0.6f, pix[0].a, 4);
		Assert.Equal (1f, pix[1].a, 4);
		Assert.Equal (1f, png.GetPixels ()[1].g, 4);
	}

	[Fact]
	public void PlayWithNoSaveShowsLoadingThenLoadsTheGame () {
		Start ("SceneMain");
		Assert.Null (Drawn ("ButtonResume"));
		Tap ("ButtonPlay");
		// Loading is shown by 0.3 seconds, but the scene loads only between 0.3 and 0.5 seconds
		// after the tap.
		Run ("wait 0.3");
		Assert.NotNull (Drawn ("Loading"));
		Assert.False (Logged ("load SceneGameplay"));
		Run ("wait 0.2");
		Assert.True (Logged ("load SceneGameplay"));
		Assert.Equal (0, Find<ManagerGeneral> ("ManagerGeneral").day);
	}

	[Fact]
	public void PlayOverSaveWarnsThenDeletesOnlyTheSave () {
		Start ("SceneMain", ("day", 3), ("gold", 50), ("dayRecord", 9));
		// Set after Start, whose DeleteAll would remove it, to check that starting over keeps the
		// volume.
		PlayerPrefs.SetFloat ("volume", 0);
		Tap ("ButtonPlay");
		Run ("wait 0.4");
		Assert.Null (Drawn ("ButtonPlay"));
		Tap ("ButtonNo");
		Run ("wait 0.4");
		Assert.NotNull (Drawn ("ButtonPlay"));
		Assert.Equal (3, PlayerPrefs.GetInt ("day"));

		Tap ("ButtonPlay");
		Run ("wait 0.4");
		Tap ("ButtonYes");
		// A default of -1 tells a deleted key apart from one stored as 0. Day and gold are
		// deleted, while the record and the volume stay.
		Assert.Equal (-1, PlayerPrefs.GetInt ("day", -1));
		Assert.Equal (-1, PlayerPrefs.GetInt ("gold", -1));
		Assert.Equal (9, PlayerPrefs.GetInt ("dayRecord"));
		Assert.Equal (0, PlayerPrefs.GetFloat ("volume", 1));
		Run ("wait 0.5");
		Assert.True (Logged ("load SceneGameplay"));
		Assert.Equal (0, Find<ManagerGeneral> ("ManagerGeneral").day);
	}

	[Fact]
	public void ResumeShowsTheSaveAndLoadsIt () {
		Start ("SceneMain", ("day", 5), ("gold", 1234));
		PlayerPrefs.SetString ("dateSaved", "01-Dec-2026");
		// The menu reads the save when the scene loads, so the scene is loaded again once the date
		// string is stored.
		Engine.Load ("SceneMain");
		Run ("wait 0.1");
		Tap ("ButtonResume");
		Run ("wait 0.4");
		Assert.Contains (GUI.drawn, d => d.text == "Day 5\n01-Dec-2026");
		Tap ("ButtonCancel");
		Run ("wait 0.4");
		Assert.Null (Drawn ("ButtonCancel"));

		Tap ("ButtonResume");
		Run ("wait 0.4");
		Tap ("ButtonLoad");
		Run ("wait 0.5");
		ManagerGeneral mGeneral = Find<ManagerGeneral> ("ManagerGeneral");
		Assert.Equal (5, mGeneral.day);
		Assert.Equal (1234, mGeneral.gold);
	}

	[Fact]
	public void StoreShareContactAndPinButtonsCallThePhone () {
		Start ("SceneMain");
		Assert.True (Logged ("WP8CallBack.FireOpenUrlGetData"));
		foreach (string b in new[] { "Rate", "Share", "Contact" }) {
			Tap ("Button" + b);
			Assert.True (Logged ("WP8CallBack.FireOpenUrl" + b));
		}
		Tap ("ButtonPin");
		Assert.True (Logged ("WP8CallBack.Pin"));
	}

	[Fact]
	public void MusicButtonMutesAndTheSettingHolds () {
		Start ("SceneMain");
		ManagerMain m = Find<ManagerMain> ("ManagerMain");
		Tap ("ButtonMusicOn");
		Assert.Equal (0, m.audioBG.volume);
		Assert.Equal (0, m.audioRoar.volume);
		Assert.Equal (0, PlayerPrefs.GetFloat ("volume", 1));
		// The log is cleared so that only sounds played after muting are checked.
		Engine.log.Clear ();
		Run ("wait 5");
		Assert.DoesNotContain (Engine.log, s => s.StartsWith ("play Zombie"));

		// Reloading shows that the mute is read back from the saved volume.
		Engine.Load ("SceneMain");
		Run ("wait 0.1");
		Assert.Equal (0, Find<ManagerMain> ("ManagerMain").audioBG.volume);
		Tap ("ButtonMusicOff");
		Assert.Equal (1, PlayerPrefs.GetFloat ("volume", 0));
		Run ("wait 0.1");
		Assert.NotNull (Drawn ("ButtonMusicOn"));
		Run ("wait 5");
		Assert.Contains (Engine.log, s => s.StartsWith ("play Zombie"));
	}

	[Fact]
	public void EscapeClosesAPanelElseQuits () {
		Start ("SceneMain", ("day", 2));
		Tap ("ButtonResume");
		Run ("wait 0.4");
		// The first escape closes the resume panel without quitting; the second, with no panel
		// open, quits.
		Run ("key escape");
		Run ("wait 0.4");
		Assert.False (Engine.hasQuit);
		Assert.NotNull (Drawn ("ButtonPlay"));
		Run ("key escape");
		Assert.True (Logged ("Quit"));
	}
}
