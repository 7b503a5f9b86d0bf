// The host's scenes: builds SceneMain and SceneGameplay as the engine's scene files would (objects,
// components, public fields, prefabs). Values such as costs, damage and hit points are scene data here.
// Positions are in game units: 100 screen pixels to a unit, from the screen's bottom-left.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Program calls this before Engine.Load, which looks the name up in scenes and throws for any name
/// not registered here.
/// </summary>
public static class Scenes {
	public static void Register () {
		Engine.scenes["SceneMain"] = BuildMain;
		Engine.scenes["SceneGameplay"] = BuildGameplay;
	}

	static T Add<T> (string name) where T : Component, new() {
		return new GameObject (name).AddComponent<T> ();
	}

	/// <summary>
	/// The SpriteRenderer makes the show command list the object while it is active and its
	/// renderer is enabled.
	/// </summary>
	static GameObject Sprite (string name, float x, float y) {
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, 0);
		g.AddComponent<SpriteRenderer> ();
		return g;
	}

	/// <summary>A prefab is an inactive object that Instantiate clones.</summary>
	static Transform Prefab (Component c) {
		// This runs while the scene is built, so it does not wake the object, and Load wakes only
		// active objects. The prefab never gets Awake or Update, and GameObject.Find skips it.
		// Each Instantiate clone is woken instead.
		c.gameObject.SetActive (false);
		return c.transform;
	}

	/// <summary>A style whose texture the scene assigns, as the editor would.</summary>
	static GUIStyle Style (string texture) {
		GUIStyle s = new GUIStyle ();
		s.normal.background = new Texture2D (4, 4) { name = texture };
		return s;
	}

	/// <summary>
	/// The panels look up ManagerMain by name in their Awake. That works because Load runs the
	/// whole builder before any Awake.
	/// </summary>
	static void BuildMain () {
		ManagerMain m = Add<ManagerMain> ("ManagerMain");
		m.audioClick = Add<AudioSource> ("AudioClick");
		m.audioBG = Add<AudioSource> ("AudioBG");
		m.audioRoar = Add<AudioSource> ("AudioRoar");
		m.zombieAudioList = new List<AudioSource> { Add<AudioSource> ("ZombieGroan"), Add<AudioSource> ("ZombieGrowl"), Add<AudioSource> ("ZombieScream") };
		m.loadPanel = Add<LoadPanel> ("LoadPanel");
		m.warningPanel = Add<WarningDeletePanel> ("WarningDeletePanel");
		m.loadingSign = Add<Loading> ("LoadingSign").transform;
	}

	static void BuildGameplay () {
		ManagerGeneral mGeneral = Add<ManagerGeneral> ("ManagerGeneral");
		ManagerLevelup mLevelup = Add<ManagerLevelup> ("ManagerLevelup");
		ManagerGameplay mGameplay = Add<ManagerGameplay> ("ManagerGameplay");
		AudioSource click = Add<AudioSource> ("AudioClick");
		mGeneral.mGameplay = mGameplay;
		mGeneral.mLevelup = mLevelup;
		mGeneral.quitPanel = Add<QuitPanel> ("QuitPanel");
		mGeneral.quitPanel.audioClick = click;
		mGeneral.adBanner = Sprite ("AdBanner", 6.83f, 0.45f).transform;
		mLevelup.mGeneral = mGeneral;
		mLevelup.audioBG = Add<AudioSource> ("AudioBG");
		mGameplay.mGeneral = mGeneral;

		Transform shell = Prefab (Sprite ("Shell", 0, 0).AddComponent<Shell> ());
		Transform smoke = Prefab (Sprite ("Smoke", 0, 0).AddComponent<Smoke> ());
		Transform splash = Prefab (Sprite ("MetalSplash", 0, 0).AddComponent<MetalSplash> ());
		// ManagerGameplay.Update clones a random entry of this list for each spawn, so with one
		// entry every spawn is this plain zombie.
		mGameplay.zombiePrefs = new List<Transform> { Zombie ("Zombie", 100, 1, 10, false, splash) };
		mGameplay.zombieShieldPref = Zombie ("ZombieShield", 150, 0.8f, 20, true, splash);
		mGameplay.zombieDogPref = Zombie ("ZombieDog", 60, 2, 15, false, splash);
		// This must not be null: Update adds to it and Gun.Fire walks it.
		mGameplay.zombies = new List<Zombie> ();
		mGameplay.zombiesPerDay = 10;
		// Zombies stop when their left edge reaches x 3, which puts their centre at 3.4 given the
		// 0.8 width set in Zombie.
		mGameplay.barrier = Sprite ("Barrier", 3, 2).AddComponent<Barrier> ();
		// 6.83 and 3.84 units are half of 1366 and 768 pixels, so the aim display starts at the
		// screen's centre.
		mGameplay.aimDisplay = Sprite ("AimDisplay", 6.83f, 3.84f).transform;
		mGameplay.summaryPanel = Add<SummaryPanel> ("SummaryPanel");
		mGameplay.summaryPanel.audioClick = click;

		// A headshot doubles the damage. A plain zombie at hpScale 1 has 100 hp, so the pistol
		// kills it with three body shots (120) or with a headshot and a body shot (80 + 40).
		Gun pistol = Gun ("Pistol", 40, shell, smoke);
		Gun rifle = Gun ("Rifle", 70, shell, smoke);
		Gun shotgun = Gun ("Shotgun", 120, shell, smoke);
		BunkerMe me = Sprite ("BunkerMe", 1.5f, 2).AddComponent<BunkerMe> ();
		me.isConstructed = true;
		// ManagerGameplay fires bunkerMe.gun.GetComponent<Gun>(), so this must hold a Gun.
		// ThumbGun.OnEquip replaces it.
		me.gun = pistol.transform;
		me.arrow = Sprite ("ArrowMe", 1.5f, 3.2f).AddComponent<Arrow> ();
		Bunker ally = Sprite ("BunkerAlly", 1.5f, 4.5f).AddComponent<Bunker> ();
		ally.arrow = Sprite ("ArrowAlly", 1.5f, 5.7f).AddComponent<Arrow> ();
		mGameplay.bunkerMe = me;
		mLevelup.bunker = me.transform;
		mLevelup.bunkerList = new List<Bunker> { me, ally };

		// Costs are in gold. After ThumbGun.Start the owned pistol is not for sale; the others are
		// bought in OnObtain once gold reaches the cost.
		ThumbWeapon weapon = Thumb<ThumbWeapon> ("Weapon", me, 0, "Guns and grenades");
		ThumbGun thumbPistol = Thumb<ThumbGun> ("Pistol", me, 0, "Damage 40");
		thumbPistol.gun = pistol.transform;
		thumbPistol.isObtained = true;
		ThumbGun thumbRifle = Thumb<ThumbGun> ("Rifle", me, 1500, "Damage 70");
		thumbRifle.gun = rifle.transform;
		ThumbGun thumbShotgun = Thumb<ThumbGun> ("Shotgun", me, 4000, "Damage 120");
		thumbShotgun.gun = shotgun.transform;
		ThumbGrenade thumbGrenade = Thumb<ThumbGrenade> ("Grenade", me, 500, "Blast damage");
		thumbGrenade.grenade = new GameObject ("Grenade").transform;
		// ThumbWeapon.OnSelect hands these to the second scroll view, and BunkerMe.OnSelect hands
		// thumbsPri to the first.
		weapon.thumbsSec = new List<Transform> { thumbPistol.transform, thumbRifle.transform, thumbShotgun.transform, thumbGrenade.transform };
		me.thumbsPri = new List<Transform> { weapon.transform };

		// The hint arrows stand at x 970 and 780 pixels, 30 pixels above the bottom. Their
		// renderers stay off until ArrowScrollView.OnShow.
		mLevelup.scrollView1 = ScrollView ("ScrollView1", 9.7f, click);
		mLevelup.scrollView2 = ScrollView ("ScrollView2", 7.8f, click);
		DetailView detail = Add<DetailView> ("DetailView");
		detail.audioClick = click;
		mLevelup.detailView = detail.transform;

		mLevelup.startGP = Add<StartGamePanel> ("StartGamePanel");
		mLevelup.startGP.audioClick = click;
		mLevelup.ratePanel = Add<RatePanel> ("RatePanel");
		mLevelup.ratePanel.audioClick = click;
		mLevelup.pinPanel = Add<PinPanel> ("PinPanel");
		mLevelup.pinPanel.audioClick = click;
		mLevelup.buyProPanel = Add<BuyProPanel> ("BuyProPanel");
		mLevelup.buyProPanel.audioClick = click;
		mLevelup.purchasePanel = Add<PurchasePanel> ("PurchasePanel");
		mLevelup.purchasePanel.audioClick = click;
		mLevelup.messagePanel = Add<MessagePanel> ("MessagePanel");
		mLevelup.messagePanel.audioClick = click;
		mLevelup.panelArtySkill = Add<PanelArtySkill> ("PanelArtySkill");
		mLevelup.panelArtySkill.audioClick = click;
		mLevelup.panelArtySkill.damage = 300;
	}

	/// <summary>
	/// Instantiate copies these fields to each clone. The clone's Awake then scales hp by hpScale,
	/// sets speed from speedFactor, and moves the clone to the right edge, replacing the 0,0
	/// position.
	/// </summary>
	static Transform Zombie (string name, float hp, float speedFactor, int gold, bool hasShield, Transform splash) {
		Zombie z = Sprite (name, 0, 0).AddComponent<Zombie> ();
		z.hp = hp;
		z.speedFactor = speedFactor;
		z.gold = gold;
		z.hasShield = hasShield;
		z.damage = 2;
		// The hit box is 0.8 by 1.6 units about the centre. OnHit counts a point more than 0.4
		// above the centre as the head.
		z.size = new Vector2 (0.8f, 1.6f);
		z.metalSplashPref = splash;
		return Prefab (z);
	}

	/// <summary>The guns stand at the player's bunker.</summary>
	static Gun Gun (string name, float damage, Transform shell, Transform smoke) {
		Gun g = Add<Gun> (name);
		// Gun has no renderer, so show never lists the guns. Shells and smoke start from this
		// point.
		g.transform.position = new Vector3 (1.9f, 2.3f, 0);
		g.damage = damage;
		g.shellPref = shell;
		g.smokePref = smoke;
		return g;
	}

	/// <summary>
	/// name_ is the text shown, while the object is named Thumb plus the name. The style textures
	/// follow the same pattern, for example ThumbRifle and DetailRifle.
	/// </summary>
	static T Thumb<T> (string name, Bunker bunker, int cost, string text) where T : Thumb, new() {
		T t = Add<T> ("Thumb" + name);
		t.name_ = name;
		t.bunker = bunker;
		t.cost = cost;
		t.detailText1 = text;
		t.detailText2 = "";
		t.styleThumb = Style ("Thumb" + name);
		t.styleDetail = Style ("Detail" + name);
		return t;
	}

	static Transform ScrollView (string name, float arrowX, AudioSource click) {
		ScrollView v = Add<ScrollView> (name);
		v.audioClick = click;
		v.audioScroll = Add<AudioSource> ("AudioScroll" + name);
		GameObject arrow = Sprite ("Arrow" + name, arrowX, 0.3f);
		arrow.GetComponent<SpriteRenderer> ().enabled = false;
		v.arrow = arrow.AddComponent<ArrowScrollView> ();
		return v.transform;
	}
}
