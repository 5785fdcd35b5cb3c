// The host's part: the build list, and for each scene the objects it would hold, made in code, named
// after the fields that hold them and wired as the scene would wire them. Art is left out.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene of the game in code for the host. Register puts six builders in Engine's build
/// list, and Engine.Load calls the one it is asked for. Each builder makes the scene's objects
/// through the helpers Obj, Add, Txt, Btn, Body and Prefab, names each object after the field it
/// fills, and wires buttons and sliders to the scripts' methods. Engine.Load sets its building flag
/// while a builder runs, so Engine.Awaken wakes nothing until the builder is done and the active
/// root objects are woken. The three game scenes get their GameManager, player and boxes from Game,
/// and the two extra modes fill the level data through Mode.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// One mixer for the whole run: it outlives scene loads, so volumes set in the menu stay in it,
	/// and Program's Screen lists its values.
	/// </summary>
	public static readonly AudioMixer Mixer = new AudioMixer { name = "MainMixer" };
	/// <summary>
	/// Indexed by gun in the same order by the shop in GunSelection and by the player's hands in
	/// Game, so index 0 is the starting gun in both.
	/// </summary>
	static readonly string[] Guns = { "Pistol", "Rifle", "Shotgun", "Sniper" };

	public static void Register ()
	{
		// The array order gives the build index used by SceneManager.LoadScene(int) and by its
		// name lookup: MainMenu 0, Level Selection 1, Gun Selection 2, GamePlay1 3,
		// GamePlayPrisoner 4, GamePlayZombie 5.
		Engine.scenes = new (string, Action) [] { ("MainMenu", MainMenu), ("Level Selection", LevelSelection), ("Gun Selection", GunSelection),
			("GamePlay1", GamePlay1), ("GamePlayPrisoner", GamePlayPrisoner), ("GamePlayZombie", GamePlayZombie) };
	}

	/// <summary>
	/// Makes a named object under parent (null for a root) at local position (x, 0, z); z comes
	/// before x in the parameters. An inactive object hides its children as well, because
	/// Engine.Live goes by activeInHierarchy.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged", float z = 0, float x = 0)
	{
		var g = new GameObject (name) { tag = tag, active = active };
		g.transform.SetParent (parent?.transform, false);
		g.transform.localPosition = new Vector3 (x, 0, z);
		return g;
	}
	/// <summary>
	/// Each call makes a separate object named for its component, so every script, text or button
	/// can be found by that name.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}
	static Text Txt (string name, GameObject parent = null, bool active = true) { return Add<Text> (name, parent, active); }
	static Button Btn (string name, UnityAction click, GameObject parent = null)
	{
		var b = Add<Button> (name, parent);
		b.onClick.AddListener (click);
		return b;
	}
	/// <summary>
	/// Engine.Physics treats a collider as a sphere of this radius: two touch when their centres
	/// are closer than the sum of their radii, e.g. a 0.2 bullet and a 0.5 enemy touch when under
	/// 0.7 apart.
	/// </summary>
	static Collider Body (GameObject g, float radius)
	{
		Collider c = g.AddComponent<Collider> ();
		c.radius = radius;
		return c;
	}
	/// <summary>
	/// A root object flagged prefab and given a collider, to be handed to scripts that Instantiate
	/// it, as Gun does with its bullet.
	/// </summary>
	static GameObject Prefab (string name, string tag, float radius)
	{
		GameObject g = Obj (name, tag: tag);
		g.prefab = true;
		Body (g, radius);
		return g;
	}
	/// <summary>
	/// The loading screen of Level Selection and the game scenes: an inactive Image carrying
	/// LoadingBarScript, with three inactive dot texts, each ".", wired into the script's fields.
	/// </summary>
	static Image Loading ()
	{
		Image loading = Add<Image> ("Loading", null, false);
		var bar = loading.gameObject.AddComponent<LoadingBarScript> ();
		bar.loading_dot1 = Txt ("loading_dot1", loading.gameObject, false);
		bar.loading_dot2 = Txt ("loading_dot2", loading.gameObject, false);
		bar.loading_dot3 = Txt ("loading_dot3", loading.gameObject, false);
		bar.loading_dot1.text = bar.loading_dot2.text = bar.loading_dot3.text = ".";
		return loading;
	}

	static void MainMenu ()
	{
		// The listener starts off; MainMenu turns it on when the stored choice is sound on.
		Obj ("Main Camera", tag: "MainCamera").AddComponent<AudioListener> ().enabled = false;
		Obj ("bgm", tag: "bgm").AddComponent<AudioSource> ().Play ();
		var app = Add<AppController> ("AppController");
		app.MoreGames = "https://example.com/more-games";
		app.RateUs = "https://example.com/rate-us";
		Add<AdsShower> ("AdsShower");
		var m = Add<MainMenu> ("MainMenu");
		// Loading starts inactive, so its progress slider stays hidden until MainMenu activates
		// it.
		m.Loading = Obj ("Loading", active: false);
		m.loadingFillBar = Add<Slider> ("loadingFillBar", m.Loading);
		m.optionsPanel = Obj ("optionsPanel", active: false);
		m.mainMixer = Mixer;
		m.useMainSlider = m.useMusicSlider = m.useSfxSlider = true;
		m.MasterVolSlider = Volume ("MasterVolSlider", m.optionsPanel, m.SetMasterLevel);
		m.MusicVolSlider = Volume ("MusicVolSlider", m.optionsPanel, m.SetMusicLevel);
		m.SfxVolSlider = Volume ("SfxVolSlider", m.optionsPanel, m.SetSfxLevel);
		// The buttons ask for levels 1, 2 and 3; AdaptQuality can later move the level between 1
		// and 4, and QualitySettings clamps any level to 0 through 5.
		m.LowQualityBtn = Btn ("LowQualityBtn", () => m.SetQuality (1), m.optionsPanel).gameObject;
		m.MediumQualityBtn = Btn ("MediumQualityBtn", () => m.SetQuality (2), m.optionsPanel).gameObject;
		m.HighQualityBtn = Btn ("HighQualityBtn", () => m.SetQuality (3), m.optionsPanel).gameObject;
		foreach (GameObject b in new [] { m.LowQualityBtn, m.MediumQualityBtn, m.HighQualityBtn })
			b.AddComponent<Image> ();
		m.Onbtn = Btn ("Onbtn", m.On, m.optionsPanel).gameObject;
		m.offbtn = Btn ("offbtn", m.Off, m.optionsPanel).gameObject;
		// An object flagged prefab, holding AdaptQuality, handed to MainMenu; once woken,
		// AdaptQuality keeps its object across scenes with DontDestroyOnLoad.
		m.AdaptQualityObj = Obj ("AdaptQuality");
		m.AdaptQualityObj.prefab = true;
		m.AdaptQualityObj.AddComponent<AdaptQuality> ();
		m.btn_sound = Add<AudioSource> ("btn_sound");
		m.namepanel = Obj ("namepanel", active: false);
		// This assigns MainMenu's own field called name, an InputField for the player's name, not
		// the object's name.
		m.name = Add<InputField> ("name", m.namepanel);
		Btn ("nameok", m.nameok, m.namepanel);
		Btn ("nameguest", m.nameguest, m.namepanel);
		m.editnamepanel = Obj ("editnamepanel", active: false);
		m.EditName = Add<InputField> ("EditName", m.editnamepanel);
		Btn ("editnameconfirm", m.editnameconfirm, m.editnamepanel);
		Btn ("editnamecancel", m.editnamecancel, m.editnamepanel);
		m.kills = Txt ("kills");
		m.score = Txt ("score");
		Btn ("Play", m.Play);
		Btn ("More", m.More);
		Btn ("Rate", m.Rate);
		Btn ("ShowOptions", m.ShowOptions);
		Btn ("editname", m.editname);
	}
	// The mixer's volumes are in decibels, from -80 to 0.
	static GameObject Volume (string name, GameObject panel, UnityAction<float> set)
	{
		var s = Add<Slider> (name, panel);
		s.minValue = -80;
		s.maxValue = 0;
		// Each change passes the slider's value, in decibels, straight to the given MainMenu
		// setter.
		s.onValueChanged.AddListener (set);
		return s.gameObject;
	}

	static void GunSelection ()
	{
		Obj ("bgm", tag: "bgm").AddComponent<AudioSource> ().Play ();
		Add<AdsShower> ("AdsShower");
		var s = Add<GunSelection> ("GunSelection");
		s.Gun_arr = new GameObject [4];
		// One row per gun in Guns order, with columns Speed, Acc and Handling; e.g. row 3 gives
		// the Sniper 30, 95 and 40.
		float[,] stats = { { 75, 40, 90 }, { 60, 70, 60 }, { 45, 55, 50 }, { 30, 95, 40 } };
		for (int i = 0; i < 4; i++) {
			var gun = Add<Stats> (Guns [i]);
			gun.id = i + 1;
			// Prices come out as 0, 3000, 6000 and 9000. Only the Pistol starts unlocked;
			// Stats.Awake unlocks any other gun whose "Gun" plus id key is 1, e.g. "Gun3" for the
			// Shotgun.
			gun.price = 3000 * i;
			gun.locked = i > 0;
			gun.Speed = stats [i, 0];
			gun.Acc = stats [i, 1];
			gun.Handling = stats [i, 2];
			Body (gun.gameObject, 1);
			gun.gameObject.AddComponent<rotObj> ();
			s.Gun_arr [i] = gun.gameObject;
		}
		s.previous_btn = Btn ("previous_btn", s.previous);
		s.previous_btn.gameObject.active = false;
		// Clicking lock_btn does nothing.
		s.lock_btn = Btn ("lock_btn", () => { });
		s.next_btn = Btn ("next_btn", s.next);
		s.select_btn = Btn ("select_btn", s.Select);
		s.buy_btn = Btn ("buy_btn", s.Buy);
		s.Speedbar = Add<Image> ("Speedbar");
		s.Accbar = Add<Image> ("Accbar");
		s.handlingbar = Add<Image> ("handlingbar");
		s.brake = Txt ("brake");
		s.rpm = Txt ("rpm");
		s.name_txt = Txt ("name_txt");
		s.score_txt = Txt ("score_txt");
		s.BuyPrice = Txt ("BuyPrice");
		// The status box starts hidden, with its text inside it.
		s.Status_Img = Add<Image> ("Status_Img", null, false);
		s.Status_txt = Txt ("Status_txt", s.Status_Img.gameObject);
		s.btn_click = Add<AudioSource> ("btn_click");
		Btn ("back", s.back);
	}

	static void LevelSelection ()
	{
		Add<AdsShower> ("AdsShower");
		var l = Add<LevelSelection> ("LevelSelection");
		l.panels = new GameObject [4];
		l.btns = new GameObject [20];
		l.lock_array = new GameObject [20];
		for (int p = 0; p < 4; p++)
			l.panels [p] = Obj ("panels " + p, active: p == 0);
		for (int i = 0; i < 20; i++) {
			// A fresh copy on each pass: a lambda that captured the loop's i would share one
			// variable and read 20 on every button.
			int level = i;
			// Level i goes on page i / 5, e.g. level 7 on page 1; each button calls level with its
			// zero-based index.
			l.btns [i] = Btn ("level " + i, () => l.level (level), l.panels [i / 5]).gameObject;
			l.lock_array [i] = Add<Image> ("lock_array " + i, l.panels [i / 5], false).gameObject;
		}
		l.next_btn = Btn ("next_btn", l.next);
		l.zomb_btn = Btn ("zomb_btn", l.zombiemode);
		l.prison_btn = Btn ("prison_btn", l.prisonermode);
		// Both mode buttons start unclickable, and their lock images start shown.
		l.zomb_btn.interactable = l.prison_btn.interactable = false;
		Btn ("buyzombie", l.buyzombie);
		Btn ("buyprisoner", l.buyprisoner);
		l.lockzombiebtn = Add<Image> ("lockzombiebtn").gameObject;
		l.lockprisonerbtn = Add<Image> ("lockprisonerbtn").gameObject;
		l.messagepanel = Add<Image> ("messagepanel", null, false).gameObject;
		Txt ("message", l.messagepanel).text = "Mode unlocked";
		// Stored here as the Image, whereas Game stores the same kind of loading screen as its
		// GameObject.
		l.Loading = Loading ();
		l.btn_click = Add<AudioSource> ("btn_click");
		l.lvlun = Txt ("lvlun");
		l.BK_zombie = Txt ("BK_zombie");
		l.BK_Prisoner = Txt ("BK_Prisoner");
		l.scoretxt = Txt ("scoretxt");
		Btn ("nextBtns", l.nextBtns);
		Btn ("prevBtns", l.prevBtns);
		Btn ("back", l.back);
	}

	// What the three game scenes share: GameManager with its boxes, texts and buttons, the intro and the
	// player with its four guns, at the given start point. Each scene fills the twenty levels' data.
	static GameManager Game (GameObject start)
	{
		var gm = Add<GameManager> ("GameManager");
		gm.gameObject.tag = "gm";
		// Each per-level array holds twenty entries, one for each of LevelSelection's buttons;
		// DamageManager reads totalenem by GameManager.lvl_no.
		gm.title = new string [20];
		gm.message = new string [20];
		gm.time_arr = new int [20];
		gm.total_bullets = new int [20];
		gm.totalenem = new int [20];
		gm.StartingPoints = new GameObject [20];
		gm.lvls = new GameObject [20];
		// Every level starts from the same point object.
		for (int i = 0; i < 20; i++)
			gm.StartingPoints [i] = start;

		// The player starts inactive and is tagged Player, the tag Enemy_AI searches for.
		GameObject p = gm.Player = Obj ("Player", active: false, tag: "Player");
		Body (p, 0.5f);
		var health = p.AddComponent<Player> ();
		health.health = 100;
		health.healthbar = Add<Image> ("healthbar");
		health.damageimg = Add<Image> ("damageimg", null, false);
		// Movement starts off, and Gun.Shoot returns at once while this controller is disabled, so
		// no shot leaves until it is switched on.
		p.AddComponent<FPSInputControllerMobile> ().enabled = false;
		var hands = p.AddComponent<GunHanddle> ();
		hands.Guns = new GameObject [4];
		// One bullet shared by all four guns. Enemy_AI.OnTriggerEnter reacts to its particle tag,
		// and Engine.Physics moves it each frame by its Rigidbody's velocity.
		GameObject bullet = Prefab ("bullet", "particle", 0.2f);
		bullet.AddComponent<Rigidbody> ();
		Image crosshair = Add<Image> ("CrosshairZoom", null, false);
		for (int i = 0; i < 4; i++) {
			// The guns are children of the player in Guns order; only the Pistol starts active,
			// and all of them share the hidden zoom crosshair.
			var gun = Add<Gun> (Guns [i], p, i == 0);
			gun.bullet = bullet;
			gun.CrosshairZoom = crosshair;
			hands.Guns [i] = gun.gameObject;
		}

		gm.infobox = Obj ("infobox");
		gm.tit = Txt ("tit", gm.infobox);
		gm.msg = Txt ("msg", gm.infobox);
		Btn ("Ok", gm.Ok, gm.infobox);
		Obj ("anim", tag: "anim");
		Btn ("skip", gm.skip).gameObject.tag = "skip";
		gm.gunview = Obj ("gunview", active: false);
		Btn ("Fire", () => p.GetComponentInChildren<Gun> ().Shoot (), gm.gunview);
		Btn ("Zoom", gm.slid, gm.gunview);
		Btn ("pause", gm.pause);
		gm.box_pause = Add<Image> ("box_pause");
		Btn ("resume", gm.resume, gm.box_pause.gameObject);
		Btn ("home", gm.home, gm.box_pause.gameObject);
		gm.qual = Add<Slider> ("qual", gm.box_pause.gameObject);
		gm.qual.maxValue = 3;
		gm.qual.wholeNumbers = true;
		// The slider runs from 0 to 3 in whole steps; the new value is dropped and only quality()
		// is called.
		gm.qual.onValueChanged.AddListener (value => gm.quality ());
		gm.box_gameover = Add<Image> ("box_gameover");
		gm.gameovertxt = Txt ("gameovertxt", gm.box_gameover.gameObject);
		Btn ("restart", gm.restart, gm.box_gameover.gameObject);
		// Several objects are named home, and two are named restart. Program's Find clicks the
		// first active one with a usable Button, so which box responds depends on which boxes are
		// shown.
		Btn ("home", gm.home, gm.box_gameover.gameObject);
		gm.box_lvlCom = Add<Image> ("box_lvlCom");
		Btn ("NextLevel", gm.NextLevel, gm.box_lvlCom.gameObject);
		Btn ("restart_lvlcomp", gm.restart_lvlcomp, gm.box_lvlCom.gameObject);
		Btn ("home", gm.home, gm.box_lvlCom.gameObject);
		gm.lastlvl_box = Add<Image> ("lastlvl_box", null, false).gameObject;
		Txt ("congratulations", gm.lastlvl_box).text = "All levels cleared";
		Btn ("home", gm.home, gm.lastlvl_box);
		gm.minimap = Obj ("minimap");
		gm.Loading = Loading ().gameObject;
		gm.scoretext = Txt ("scoretext");
		gm.killtext = Txt ("killtext");
		gm.time_txt = Txt ("time_txt");
		gm.bullets = Txt ("bullets");
		gm.button_click = Add<AudioSource> ("button_click");
		gm.lvlfailedsound = Add<AudioSource> ("lvlfailedsound");
		gm.lvlcompletesound = Add<AudioSource> ("lvlcompletesound");
		gm.bg = Add<AudioSource> ("bg");
		Add<AdsShower> ("AdsShower");
		return gm;
	}
	// The two modes play every entry of level data the same way, on one ground with no career soldiers.
	static GameManager Mode (string title, string message, float start)
	{
		// The start point lies on the z axis at start, e.g. -6 in Zombie mode, behind the gate at
		// 0.
		GameManager gm = Game (Obj ("StartingPoint", z: start));
		GameObject ground = Obj ("ground");
		for (int i = 0; i < 20; i++) {
			gm.title [i] = title;
			gm.message [i] = message;
			// Only title, message, bullets and the shared ground are set here; time_arr and
			// totalenem stay 0 for every level.
			gm.total_bullets [i] = 30;
			gm.lvls [i] = ground;
		}
		return gm;
	}
	static EnemySpawner Spawner (GameObject enemy, float z)
	{
		var spawner = Add<EnemySpawner> ("EnemySpawner");
		spawner.enemy = enemy;
		// Three points side by side at x -0.5, 0 and 0.5, at the given z, as children of the
		// spawner at the origin.
		spawner.spawnPoints = new [] { Obj ("spawn point", spawner.gameObject, z: z, x: -0.5f).transform,
			Obj ("spawn point", spawner.gameObject, z: z).transform, Obj ("spawn point", spawner.gameObject, z: z, x: 0.5f).transform };
		return spawner;
	}
	static GameObject Enemy (string name, GameObject parent, float z, Transform target, float stop, string hand)
	{
		// With no parent the enemy is an active root object flagged prefab, for a spawner to copy.
		// Inside a level it starts inactive, and in career mode DamageManager calls spawnenem
		// after each kill.
		GameObject e = Obj (name, parent, parent == null, "Enemy", z);
		e.prefab = parent == null;
		Body (e, 0.5f);
		e.AddComponent<NavMeshAgent> ().stoppingDistance = stop;
		e.AddComponent<Enemy_AI> ().target = target;
		e.AddComponent<DamageManager> ();
		// The hand's tag sets its behaviour in Enemy_AI: only a hit hand also chases the player
		// within attackRange. A null hand gives the enemy no hand at all.
		if (hand != null)
			Body (Obj ("hand", e, tag: hand), 1.2f);
		return e;
	}

	// Each level: its soldiers in a file ahead of the start point, walking to the target point behind it.
	static void GamePlay1 ()
	{
		GameManager gm = Game (Obj ("StartingPoint"));
		GameObject rpg = Prefab ("rpg", "Bullet", 0.3f);
		rpg.AddComponent<follow> ();
		for (int i = 0; i < 20; i++) {
			// A level holds 5 + i / 2 soldiers: 5 in level 1, 6 in level 3, 14 in level 20. Its
			// time is 90 + 5i, and its bullets are twice the soldiers plus 5, e.g. 15 for level 1.
			int soldiers = 5 + i / 2;
			gm.title [i] = "Level " + (i + 1);
			gm.message [i] = "Stop the " + soldiers + " soldiers before they reach the target point behind you";
			gm.time_arr [i] = 90 + 5 * i;
			gm.total_bullets [i] = 2 * soldiers + 5;
			gm.totalenem [i] = soldiers;
			GameObject level = gm.lvls [i] = Obj ("lvls " + i, active: false);
			// Made at the root first so the soldiers can point at it, then moved into the level
			// while keeping its local z of -20.
			GameObject target = Obj ("target point", z: -20);
			for (int k = 0; k < soldiers; k++) {
				// The soldiers stand in a file 5 apart, starting at z 30.
				GameObject soldier = Enemy ("soldier " + k, level, 30 + 5 * k, target.transform, 1.5f, "hit");
				soldier.GetComponent<Enemy_AI> ().damage = 20;
				// Level 2 only: its first soldier fires the rpg, and a helicopter is set 3 above
				// the level's origin.
				if (i == 1 && k == 0) {
					var fire = soldier.AddComponent<EnemyFire> ();
					fire.rpg = rpg;
					fire.pos = soldier;
					fire.sound = soldier.AddComponent<AudioSource> ();
				}
			}
			target.transform.SetParent (level.transform, false);
			target.AddComponent<lvl_Failed> ();
			Body (target, 2);
			if (i == 1)
				Body (Obj ("helicopter", level), 4).gameObject.AddComponent<helicopter> ().transform.localPosition = new Vector3 (0, 3, 0);
			// Level 3 only: a jeep starts at (20, 0, 40) and is given two waypoints and then the
			// target point.
			if (i == 2) {
				GameObject jeep = Obj ("jeep", level, tag: "train", z: 40, x: 20);
				Body (jeep, 2);
				jeep.AddComponent<NavMeshAgent> ().speed = 8;
				jeep.AddComponent<jeeps> ().targets = new [] { Obj ("waypoint", level, z: 25, x: 20).transform, Obj ("waypoint", level, z: 10, x: 20).transform, target.transform };
				Body (Obj ("wheel", jeep), 0.4f).gameObject.AddComponent<rot> ();
			}
		}
	}

	// The gate stands between the zombies' spawn points and the player.
	static void GamePlayZombie ()
	{
		GameManager gm = Mode ("Zombie Mode", "Shoot the zombies before they break the gate", -6);
		var gate = Add<gate> ("gate");
		Body (gate.gameObject, 2);
		// The gate has its own hidden game-over box, with restart and home buttons beside
		// GameManager's.
		gate.box_gameOver = Obj ("box_gameOver", active: false);
		gate.status = Txt ("status", gate.box_gameOver);
		gate.status1 = Txt ("status1", gate.box_gameOver);
		Btn ("restart", gm.restart, gate.box_gameOver);
		Btn ("home", gm.home, gate.box_gameOver);
		// All four entries are the player object.
		gate.Guns = new [] { gm.Player, gm.Player, gm.Player, gm.Player };
		gate.fill = new [] { Add<Image> ("fill"), Add<Image> ("fill"), Add<Image> ("fill") };
		gate.kills = Txt ("kills");
		// The zombie is an active root object that targets the gate and stops 2.5 short of it. Its
		// hand is tagged hand, so it never turns toward the player. Zombies appear at z 30.
		Spawner (Enemy ("zombie", null, 0, gate.transform, 2.5f, "hand"), 30);
	}

	// The guards walk to a post near the prisoner and fire at it; the player stands facing their way.
	static void GamePlayPrisoner ()
	{
		GameManager gm = Mode ("Prisoner Mode", "Shoot the guards before they kill the prisoner", 0);
		// The prisoner stands at (3, 0, 20), with Player1 at 100 health.
		GameObject prisoner = Obj ("prisoner", tag: "prisoner", z: 20, x: 3);
		Body (prisoner, 0.5f);
		var life = prisoner.AddComponent<Player1> ();
		life.health = 100;
		life.damage = 10;
		GameObject rpg = Prefab ("rpg", "bull", 0.3f);
		rpg.AddComponent<follow1> ();
		// A guard has no hand, so it never chases the player; it walks to a post at z 21 beside
		// the prisoner, and guards appear at z 40.
		GameObject guard = Enemy ("guard", null, 0, Obj ("post", z: 21).transform, 1, null);
		var fire = guard.AddComponent<EnemyFire1> ();
		fire.rpg = rpg;
		fire.pos = guard;
		fire.sound = guard.AddComponent<AudioSource> ();
		Spawner (guard, 40);
	}
}
