/*
 * Builds the Menu, Loading and Game scenes as object trees: Register gives the engine one build
 * method per scene name, and each builder starts with Common, which adds the language tables and
 * the interface sounds with placeholder clips. Objects are made through Obj, which names, tags and
 * parents them, and through Add, which also attaches one component. Fields are then wired by plain
 * assignment. The road, car, start and finish objects are built once and passed to
 * Engine.MakeAsset before the track and car generators get them. Bike tags its parts so that one
 * side's punching and kicking limbs pair with the other side's chest.
 */
using System;
using UnityEngine;

/// <summary>
/// The scenes Menu, Loading and Game, built from the game's classes with the fields a scene would
/// set. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Each name here is one that Program or AppInfo loads by, so this must run before the first
	/// scene load, as it does in Program.Main.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("Menu", BuildMenu);
		Engine.RegisterScene("Loading", BuildLoading);
		Engine.RegisterScene("Game", BuildGame);
	}

	/// <summary>
	/// With a null parent the object stays at the scene root. Tags matter here: controllers find
	/// the other side by Player or bot, and hit detectors match punch_ and kick_ tags.
	/// </summary>
	public static GameObject Obj(string name, Transform parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// Creates an object holding one component of type T and returns that component, so its fields
	/// can be set on the same line.
	/// </summary>
	public static T Add<T>(string name, Transform parent = null) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Builds count placeholder clips named clip0, clip1 and so on. Clips(2) gives clip0 and clip1,
	/// so scripts that pick a clip at random have two to choose from.
	/// </summary>
	static AudioClip[] Clips(int count)
	{
		var clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
			clips[i] = new AudioClip { name = "clip" + i };
		return clips;
	}

	/// <summary>
	/// A trigger box (limbs, chest, finish line) reports overlaps without blocking. A solid one
	/// (bike, car, screen blocker) collides.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		var box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>The objects every scene shares: the language tables and the interface sounds.</summary>
	static void Common()
	{
		Add<Words>("Words").appLanguage = Language.MULTI;
		Add<Words_Template>("Words_Template").appLanguage = Language.MULTI;
		InterfaceSound sound = Add<InterfaceSound>("InterfaceSound");
		// The nine clips fill the nine single-clip fields in order, from clips[0] for timer to
		// clips[8] for loseWindowClose.
		AudioClip[] clips = Clips(9);
		sound.timer = clips[0]; sound.confirmPurchase = clips[1]; sound.notEnoughMoney = clips[2];
		sound.tap1 = clips[3]; sound.tap2 = clips[4]; sound.tap3 = clips[5]; sound.tapMap = clips[6];
		sound.finishWindowClose = clips[7]; sound.loseWindowClose = clips[8];
		sound.moneys = Clips(2);
		sound.respects = Clips(2);
	}

	static void BuildMenu()
	{
		Common();
		Add<ApplicationPauseSingleton>("ApplicationPause").sceneNamesToShowCatWindow = new[] { "Menu" };
		Add<Counter>("Counter");
		Add<MusicPlayer>("MusicPlayer").GetComponent<AudioSource>().clip = new AudioClip { name = "menu music" };
		Transform map = Obj("Map").transform;
		var manager = map.gameObject.AddComponent<MapManager>();
		manager.screenBlocker = Box(Obj("ScreenBlocker", map), new Vector3(2000, 2000, 1), false);
		// Builds one mode's animator with its locked panel as a child. The panel starts hidden, so
		// a mode looks unlocked until RaceTypeAnimator.Activate turns it on.
		RaceTypeAnimator Locked(string mode)
		{
			RaceTypeAnimator anim = Add<RaceTypeAnimator>(mode + "Type", map);
			anim.lockedPanel = Obj(mode + "Locked", anim.transform);
			anim.lockedPanel.SetActive(false);
			return anim;
		}
		manager.raceAnim = Locked("Race"); manager.duelAnim = Locked("Duel");
		manager.timeAnim = Locked("Time"); manager.randomAnim = Locked("Random");
		manager.raceIconAnim = Add<RaceIconAnimator>("RaceIcon", map);
		manager.duelIconAnim = Add<RaceIconAnimator>("DuelIcon", map);
		manager.timeIconAnim = Add<RaceIconAnimator>("TimeIcon", map);
		manager.randomIconAnim = Add<RaceIconAnimator>("RandomIcon", map);
		// The race activator keeps competitionType's default value, Race (0), so only the duel and
		// time activators set it. No activator is made for the random mode.
		manager.raceAct = Add<RaceTypeActivator>("RaceActivator", map);
		manager.duelAct = Add<RaceTypeActivator>("DuelActivator", map);
		manager.duelAct.competitionType = CompetitionType.Duel;
		manager.timeAct = Add<RaceTypeActivator>("TimeActivator", map);
		manager.timeAct.competitionType = CompetitionType.TimeAttack;
		Add<DuelSelectBut>("DuelSelectBut", map);
		Add<TimeAttackSelectBut>("TimeAttackSelectBut", map);
		// This is the button that Program.Main clicks with SendMessage("OnClick") once a mode has
		// been selected.
		Add<MenuStartGameBut>("StartBut", map);
		// The UILabel goes on before the text script, so a script that fetches its label in Awake,
		// as ValueText does, finds it.
		Obj("MenuLabel").AddComponent<UILabel>().gameObject.AddComponent<MenuText>();
		Obj("DuelValue").AddComponent<UILabel>().gameObject.AddComponent<DuelValueText>();
		Obj("TimeValue").AddComponent<UILabel>().gameObject.AddComponent<TimeValueText>();
	}

	static void BuildLoading()
	{
		Common();
		Obj("LoadingText").AddComponent<UILabel>().gameObject.AddComponent<LoadingText>();
		// Program reads loadingLabel.text every frame while in Loading, so the label has to be
		// assigned here.
		Loader loader = Add<Loader>("Loader");
		loader.loadingLabel = Add<UILabel>("LoadingLabel");
		loader.fill = Add<UITexture>("Fill");
	}

	/// <summary>A track piece: END, where the next piece starts, and a waypoint halfway.</summary>
	static Transform RoadPrefab(string name, float endYaw)
	{
		GameObject road = Obj(name);
		// Every template in this file goes through Engine.MakeAsset before a generator receives
		// it.
		Engine.MakeAsset(road);
		Transform end = Obj("END", road.transform).transform;
		// END sits 20 units ahead and is turned by endYaw, so each piece is 20 long. A Left piece
		// (-30) turns the next piece 30 degrees to the left, and a Right piece 30 degrees to the
		// right.
		end.localPosition = new Vector3(0, 0, 20);
		end.localRotation = Quaternion.Euler(0, endYaw, 0);
		Obj("Waypoint", road.transform, "path_moto").transform.localPosition = new Vector3(0, 0, 10);
		return road.transform;
	}

	static Transform CarPrefab()
	{
		GameObject car = Obj("Car");
		Engine.MakeAsset(car);
		car.AddComponent<CarNavigator>();
		// A kinematic body is not moved by physics, so a car stays where CarGenerator puts it. Its
		// solid 2 by 1.5 by 4 box still stands in the bikes' way.
		car.AddComponent<Rigidbody>().isKinematic = true;
		Box(car, new Vector3(2, 1.5f, 4), false);
		return car.transform;
	}

	public static void BuildGame()
	{
		Common();
		Add<GameMusicPlayer>("GameMusic").GetComponent<AudioSource>().clip = new AudioClip { name = "game music" };
		Add<Counter>("Counter");
		Add<InputController>("Input");

		TrackGenerator track = Add<TrackGenerator>("Track");
		track.basePoint = Obj("BasePoint", null, "basepoint").transform;
		track.startPointTransform = Obj("StartPoint").transform;
		track.straightRoadPrefabs = new[] { RoadPrefab("Straight", 0) };
		track.leftRoadPrefabs = new[] { RoadPrefab("Left", -30) };
		track.rightRoadPrefabs = new[] { RoadPrefab("Right", 30) };
		track.startPointPrefab = Obj("Start").transform;
		Engine.MakeAsset(track.startPointPrefab.gameObject);
		GameObject finish = Obj("FinishLine");
		Engine.MakeAsset(finish);
		// The finish line is a 20-wide trigger, so bikes pass through it and raise trigger events
		// instead of hitting it.
		Box(finish, new Vector3(20, 4, 4), true);
		track.finishPointPrefab = finish.transform;
		track.carGenerator = Add<CarGenerator>("CarGenerator");
		track.carGenerator.carPrefabs = new[] { CarPrefab() };
		track.length = 20;
		Add<GameStarter>("GameStarter").trackGenerator = track;

		// The player and Bot1 start side by side, 3 apart (x -1.5 and 1.5), and Bot2 starts 3
		// behind them, midway between.
		Bike("Player", new Vector3(-1.5f, 0, 0), false);
		Bike("Bot1", new Vector3(1.5f, 0, 0), true);
		Bike("Bot2", new Vector3(0, 0, -3), true);

		Transform hud = Obj("HUD").transform;
		// Program prints this clock's text during the race whenever it ends in :00.
		Add<UILabel>("Clock", hud).gameObject.AddComponent<TimeSetter>();
		Add<UILabel>("TimeText", hud).gameObject.AddComponent<TimeText>();
		Add<UILabel>("HealthText", hud).gameObject.AddComponent<HealthText>();
		Add<UILabel>("EnemyName", hud).gameObject.AddComponent<EnemyNameText>();
		Add<UISprite>("EnemyHealth", hud).gameObject.AddComponent<EnemyHealthFillSetter>();
		TachoSetter tacho = Add<TachoSetter>("Tacho", hud);
		tacho.leftBar = Add<UISprite>("TachoLeft", hud);
		tacho.rightBar = Add<UISprite>("TachoRight", hud);
		Add<PauseButClick>("PauseBut", hud);

		// Program clicks this window's FinishNextBut 3 seconds after the finish and prints the
		// TimeResult label's text first.
		FinishPanelController finishPanel = Add<FinishPanelController>("FinishWindow", hud);
		finishPanel.finishPanel = finishPanel.gameObject.AddComponent<UIPanel>();
		finishPanel.animators = Doors(finishPanel.transform);
		finishPanel.butAnimators = new[] { Door<FinishNextBut>("FinishNextBut", finishPanel.transform), Door<FinishRestartBut>("FinishRestartBut", finishPanel.transform) };
		Add<UILabel>("TimeResult", finishPanel.transform).gameObject.AddComponent<TimeResultValueText>();

		LosePanelController losePanel = Add<LosePanelController>("LoseWindow", hud);
		losePanel.losePanel = losePanel.gameObject.AddComponent<UIPanel>();
		losePanel.animators = Doors(losePanel.transform);
		losePanel.butAnimators = new[] { Door<LoseNextBut>("LoseNextBut", losePanel.transform), Door<LoseRestartBut>("LoseRestartBut", losePanel.transform) };
	}

	static UIDoorAnimator[] Doors(Transform panel)
	{
		return new[] { Door<UIDoorAnimator>("LeftDoor", panel), Door<UIDoorAnimator>("RightDoor", panel) };
	}

	/// <summary>A window part that waits off screen and slides in when the window closes its doors.</summary>
	static UIDoorAnimator Door<T>(string name, Transform panel) where T : Component
	{
		GameObject go = Obj(name, panel);
		// If T is UIDoorAnimator, as it is for Doors, GetComponent finds that same component and
		// no second one is added. For a button type, a UIDoorAnimator is added beside it.
		go.AddComponent<T>();
		UIDoorAnimator door = go.GetComponent<UIDoorAnimator>() ?? go.AddComponent<UIDoorAnimator>();
		// This is 1000 units above the panel in local space.
		door.startPos = new Vector3(0, 1000, 0);
		return door;
	}

	/// <summary>
	/// A bike with its rider: the player's is tagged Player and rides by input, a bot's is tagged
	/// bot. Each has a body, a chest that takes hits and four limbs that give them.
	/// </summary>
	public static MotoController Bike(string name, Vector3 position, bool isBot)
	{
		// side names this bike's own tags and enemy names the other side's. A bot's limbs are
		// punch_bot and kick_bot and its chest is chest_bot, and its detector reacts to
		// punch_player and kick_player.
		string side = isBot ? "bot" : "player", enemy = isBot ? "player" : "bot";
		GameObject bike = Obj(name, null, isBot ? "bot" : "Player");
		bike.AddComponent<Rigidbody>().mass = 200;
		Box(bike, new Vector3(0.6f, 1.2f, 2f), false);
		RMCRealisticMotorcycleController rmc = bike.AddComponent<RMCRealisticMotorcycleController>();
		rmc.COM = Obj("COM", bike.transform).transform;
		rmc.rigid = bike.GetComponent<Rigidbody>();

		GameObject rider = Obj("Rider", bike.transform);
		RagdollActivator ragdoll = rider.AddComponent<RagdollActivator>();
		// The single bone starts kinematic, so the animator moves it rather than physics, until
		// RagdollActivator.Activate turns kinematic off.
		ragdoll.bones = new[] { Obj("Spine", rider.transform).AddComponent<Rigidbody>() };
		ragdoll.bones[0].isKinematic = true;
		HitEvents hitEvents = rider.AddComponent<HitEvents>();
		hitEvents.isBot = isBot;
		// Each limb is a 1.2 by 0.4 by 0.4 trigger at height 1, offset 0.8 to the left or right.
		// The player's left arm, for example, is tagged punch_player.
		Collider Limb(string limb, string kind, float x)
		{
			GameObject go = Obj(limb, rider.transform, kind + "_" + side);
			go.transform.localPosition = new Vector3(x, 1, 0);
			return Box(go, new Vector3(1.2f, 0.4f, 0.4f), true);
		}
		hitEvents.leftArmCol = Limb("LeftArm", "punch", -0.8f);
		hitEvents.rightArmCol = Limb("RightArm", "punch", 0.8f);
		hitEvents.leftFootCol = Limb("LeftFoot", "kick", -0.8f);
		hitEvents.rightFootCol = Limb("RightFoot", "kick", 0.8f);

		// Both concrete types are kept as MotoController. BotController steers along the
		// waypoints, while the player's bike is driven by the input axes.
		MotoController controller = isBot ? (MotoController)bike.AddComponent<BotController>() : bike.AddComponent<UserController>();
		controller.isBot = isBot;
		// Each side searches for the other: bots look for Player, and the player looks for bot.
		controller.searchTag = isBot ? "Player" : "bot";
		controller.bikerAnimation = rider.AddComponent<BikerAnimation>();

		HealthStatus health = bike.AddComponent<HealthStatus>();
		health.isBot = isBot;
		health.rmc = rmc;
		health.ragdollActivator = ragdoll;
		health.voiceSound = bike.AddComponent<VoiceSound>();
		health.voiceSound.fallScreams = Clips(2);

		GameObject chest = Obj("Chest", rider.transform, "chest_" + side);
		chest.transform.localPosition = new Vector3(0, 1, 0);
		Box(chest, new Vector3(0.5f, 0.6f, 0.4f), true);
		HitDetector detector = chest.AddComponent<HitDetector>();
		detector.punchTag = "punch_" + enemy;
		detector.kickTag = "kick_" + enemy;
		detector.isBot = isBot;
		// For a bot this is null, because the as cast of a BotController gives null.
		detector.userController = controller as UserController;
		detector.health = health;
		detector.hitSound = chest.AddComponent<HitSound>();
		detector.hitSound.punches = Clips(2);
		detector.hitSound.kicks = Clips(2);

		HitParticles particles = bike.AddComponent<HitParticles>();
		particles._particleSystem = Obj("Sparks", bike.transform).AddComponent<ParticleSystem>();
		particles.rmc = rmc;
		particles.isMotorBike = true;
		// Both target tags name the enemy's chest, for example chest_bot on the player's bike.
		particles.targetColTag1 = particles.targetColTag2 = "chest_" + enemy;
		// Placed last: a child keeps its world position when parented, so the parts are built at the origin.
		bike.transform.position = position;
		return controller;
	}
}
