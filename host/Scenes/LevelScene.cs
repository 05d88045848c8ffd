// The three level scenes: LA ("Boozeguru_Game"), Grand Canyon ("GCGamePlay") and Amazon
// ("AZGamePlay"). One builder makes the run (managers, HUD and screens, the two runners, cameras,
// sound, the pooled world) and each level's own pieces.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// Layers that the code's rays look for: 8 is the runner (14 while shielded or dead, as
	// PlayerControllerMove sets); the others are this scene's choice, one per mask.
	const int GroundLayer = 2, RunnerLayer = 8, MoveCarLayer = 9, PathLayer = 10, ObstacleLayer = 11, AnimalLayer = 12, FallingLayer = 13, ShieldLayer = 14;
	const float BlockLength = 120, Lane = 3.8f;

	static void RegisterLevels()
	{
		Register("Boozeguru_Game", () => Level(1));
		Register("GCGamePlay", () => Level(2));
		Register("AZGamePlay", () => Level(3));
	}

	// ---- small helpers ----

	static Transform Point(string name, Transform parent, Vector3 position, float yaw = 0)
	{
		Transform t = Make(name, parent).transform;
		t.localPosition = position;
		t.localEulerAngles = new Vector3(0, yaw, 0);
		return t;
	}

	static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger, int layer, string tag = "Untagged")
	{
		BoxCollider b = go.AddComponent<BoxCollider>();
		b.center = center; b.size = size; b.isTrigger = trigger;
		go.layer = layer; go.tag = tag;
		return b;
	}

	static GameObject BoxObject(string name, Transform parent, Vector3 position, Vector3 size, bool trigger, int layer, string tag = "Untagged")
	{
		GameObject go = Make(name, parent);
		go.transform.localPosition = position;
		Box(go, Vector3.zero, size, trigger, layer, tag);
		return go;
	}

	static GameObject Inactive(GameObject go) { go.SetActive(false); return go; }

	static T[] Several<T>(int count, Func<int, T> make)
	{
		T[] all = new T[count];
		for (int i = 0; i < count; i++) all[i] = make(i);
		return all;
	}

	/// <summary>Animation events: each trigger or state listed sends the methods after their delays.</summary>
	static void Events(Animator animator, string triggers, params object[] methodsAndDelays)
	{
		foreach (string t in triggers.Split(','))
		{
			animator.AddEvent(t, null, 0);
			for (int i = 0; i < methodsAndDelays.Length; i += 2) animator.AddEvent(t, (string)methodsAndDelays[i], Convert.ToSingle(methodsAndDelays[i + 1]));
		}
	}

	static Sprite[] Sprites(string name, int count) { return Several(count, i => new Sprite { name = name + i }); }

	// ---- the level ----

	static void Level(int level)
	{
		Managers();
		Make("TouchController", null, typeof(TouchController), typeof(EventManager));
		Transform prefabs = Inactive(Make("Prefabs", null)).transform;
		GameplayUIManager ui = LevelUI();

		PlayerManager pm = Add<PlayerManager>("PlayerManager", null);
		pm.starterSpeed = pm.onRunSpeed = 60; pm.maxSpeedMove = 90; pm.onBikeSpeed = 85;
		pm.playerTextures = Several(2, i => new Texture2D(1, 1));
		pm.playerCurrenctTexture = new Texture2D[2];
		PlayerControllerMove[] runners = { Runner("RonnieRun"), Runner("LadyRun") };
		pm.playerControllerObjRefs = runners;
		pm.PlayerCharacter = Array.ConvertAll(runners, r => r.gameObject);

		// SoundManeger reads the selection PlayerManager.Awake made, so it wakes after it.
		GameObject sound = Make("SoundManager", null, typeof(AudioSource), typeof(SoundManeger), typeof(BulletSoundManager), typeof(ThiefSoundManager));
		SoundManeger music = sound.GetComponent<SoundManeger>();
		music.soundsType = Array.ConvertAll(runners, r => r.GetComponent<PlayerSoundManager>());
		music.backgroundMusics = new[] { Clip("Track1", 120), Clip("Track2", 150) };

		pm.cameraManager = pm.mainCamera = Cameras(runners, ui);
		World(level, prefabs, runners, ui);
	}

	/// <summary>A runner: the player's CharacterController, Animator with its events, the ray object, the
	/// path mover, the bike, the effects and the child boxes that the world's rays look for.</summary>
	static PlayerControllerMove Runner(string name)
	{
		GameObject go = Make(name, null, typeof(AudioSource), typeof(Animator), typeof(hoMove), typeof(PlayerSoundManager));
		go.transform.position = new Vector3(0, 0, 2);
		go.tag = "Player"; go.layer = RunnerLayer;
		CharacterController cc = go.AddComponent<CharacterController>();
		cc.center = new Vector3(0, 1, 0); cc.height = 2; cc.radius = 0.4f;
		PlayerControllerMove p = go.AddComponent<PlayerControllerMove>();
		p.characterType = CharacterMainClass.CharacterType.Player;
		p.currentState = CharacterMainClass.CharacterState.Running;
		p.characterController = cc;
		p.gravity = 500; p.jumpValue = 10;
		p.hoMoveScript = go.GetComponent<hoMove>();
		p.childRayCastObject = Make("RayCastObject", go.transform).transform;
		p.animalRayPoint = Point("AnimalRayPoint", go.transform, new Vector3(0, 1, 0.5f));
		p.layerMask = 1 << AnimalLayer;
		p.footStepSound = new[] { Clip("Step1", 0.3f), Clip("Step2", 0.3f) };
		p.PlayerMesh = Add<SkinnedMeshRenderer>("Mesh", go.transform);
		p.magentCollecter = Inactive(BoxObject("MagnetCollecter", go.transform, new Vector3(0, 0.5f, 10), new Vector3(16, 2, 30), true, GroundLayer));
		// What the world's rays meet, each across all lanes: MoveCar (obstacles, pickups and vehicles
		// in every lane see the runner come and pass), GenratePath (BlockManager) and StartFalling
		// (bridges and rocks, ahead of the runner).
		BoxObject("MoveCar", go.transform, new Vector3(0, 1, 0), new Vector3(16, 2, 1), true, MoveCarLayer);
		// They are deeper than a frame's step, so the vertical rays meet them at any speed;
		// GenratePath sits behind MoveCar, so rays from ahead meet MoveCar first.
		BoxObject("GenratePath", go.transform, new Vector3(0, 1, -2.5f), new Vector3(20, 2, 4), true, PathLayer);
		BoxObject("StartFalling", go.transform, new Vector3(0, 1, 35), new Vector3(20, 2, 4), true, FallingLayer);
		p.shieldParticleEffectMale = Inactive(Make("ShieldEffectMale", go.transform, typeof(ShieldParticleEffectRotate)));
		p.shieldParticleEffectFemale = Inactive(Make("ShieldEffectFemale", go.transform, typeof(ShieldParticleEffectRotate)));
		p.bikeToManParticleSplash = Inactive(Make("BikeToManSplash", go.transform, typeof(DesableJumpParticle)));
		GameObject bike = Inactive(Make("Bike", go.transform));
		BikeWheelMovement wheels = bike.AddComponent<BikeWheelMovement>();
		wheels.bikeTyres = Several(2, i => Make("Tyre" + i, bike.transform, typeof(WheelRolling)).transform);
		wheels.wheelRotationSpeed = 720;
		wheels.playerRayPoint = Point("RayPoint", bike.transform, new Vector3(0, 1, 0.5f));
		wheels.layerMask = 1 << ObstacleLayer | 1 << AnimalLayer;
		p.isBike = bike;
		PlayerShadow shadow = Make("Shadow", go.transform, typeof(PlayerShadow), typeof(DisableWorld)).GetComponent<PlayerShadow>();
		shadow.transform.localPosition = new Vector3(0, 1, 0);
		shadow.length = 10; shadow.layerMask = shadow.layerMaskForward = 1;
		shadow.shadowlight = Add<Light>("ShadowLight", go.transform);
		shadow.GetComponent<DisableWorld>().layerMask = 1;
		FollowPlayer follow = Make("CameraHolder", go.transform, typeof(Animator), typeof(FollowPlayer)).GetComponent<FollowPlayer>();
		follow.anim = follow.GetComponent<Animator>(); follow.player = go; follow.playerPos = go.transform;

		// Animation events of the runner: a jump lands and runs on, a slide stands up, the bike
		// mounts, rides (the ride loops and checks its bar), wheelies, swerves and dismounts.
		Animator a = go.GetComponent<Animator>();
		p.animator = a;
		Events(a, "JumpV1", "StartJump", 0f, "BackToNormal", 0.5f, "BackToRunMode", 0.6f);
		Events(a, "JumpV2", "PlayRollingJumpAnim", 0f, "StartJump", 0f, "BackToNormal", 0.45f, "QuickGround", 0.5f, "BackToRunMode", 0.6f);
		Events(a, "SlideV1,SlideV2", "Crouch", 0f, "BackToRunMode", 0.8f);
		Events(a, "ManToBike", "BikeActiveState", 0.2f, "MakePlayerBikeTurnBack", 1f);
		Events(a, "RiderTurnBackV1,LeftSwerveBike,RightSwerveBike", "BackToBikeRidenMode", 0.4f);
		Events(a, "BikeRide", "BackToJumpAndRunMode", 0.5f);
		a.AddLoop("BikeRide", 0.5f);
		Events(a, "BikeFrountWheeling", "BikeWheelingStart", 0.1f, "BikeWheelingCompleted", 0.6f, "BackToBikeRidenMode", 0.7f);
		Events(a, "BikeToJumb", "BikeDeactivateState", 0.1f, "BackToRunMode", 0.6f);
		// A revive (and the start) plays Idle: the tequila and spirit shot states are cleared there.
		Events(a, "Idle", "TequilaReset", 0f, "SpiritShotDisable", 0f);
		Events(a, "FrontDieV2,FrontDieV3,FallDown,DieV2,Drown");
		return p;
	}

	/// <summary>The camera rig: CameraFollow and the intro (BankAnimationController and its animator) on
	/// the object that the messages reach; CameraController; the main camera with CamController and its
	/// side-view animator.</summary>
	static GameObject Cameras(PlayerControllerMove[] runners, GameplayUIManager ui)
	{
		GameObject rig = Make("CameraManager", null, typeof(CameraFollow), typeof(BankAnimationController), typeof(Animator));
		rig.GetComponent<CameraFollow>().enabled = false;
		BankAnimationController bank = rig.GetComponent<BankAnimationController>();
		bank.camera_Animator = rig.GetComponent<Animator>();
		Events(bank.camera_Animator, "StartMaleCharacter,StartLadyCharacter", "OnDoorAnimationPlay", 1f, "GameStart", 2.4f, "startAnimationDisableEvent", 2.5f);
		GameObject cam = Make("Main Camera", rig.transform, typeof(Camera), typeof(Animator), typeof(CamController), typeof(BlurEffect), typeof(MotionBlur), typeof(HiResScreenShots), typeof(HUDFPS), typeof(DrawcallsCheck));
		cam.tag = "MainCamera";
		cam.GetComponent<BlurEffect>().enabled = false;
		cam.GetComponent<MotionBlur>().enabled = false;
		CamController side = cam.GetComponent<CamController>();
		side.sideViewAnim = cam.GetComponent<Animator>();
		side.sideViewAnim.enabled = false;
		side.resetMainCam = cam;
		// The side views end by handing the camera back (DisableResetMainCamEvent), which starts a
		// bike that filled up meanwhile, as ManToBike leaves it to.
		Events(side.sideViewAnim, "AnimRightSideView,AnimLeftSideView", "SlowMotionRollingJumpStartEvent", 0f, "JumpAnimationTimeScaleChangeEvent", 0.1f, "DisableResetMainCamEvent", 0.55f, "EndSlowMotionEvent", 0.6f);
		Events(side.sideViewAnim, "BikeStartRightAnim1,BikeStartLeftAnim,BikeStartAnim", "BikeStartAnimTimeScaleChangeEvent", 0.05f, "BikeMidAnimRemoveObstacleEvent", 0.2f, "BikeStartAnimEndEvent", 0.4f);
		Events(side.sideViewAnim, "BikeWheeliLeft,BikeWheeliRight", "SlowMotionBikeWheeliTimeScaleChangeEvent", 0.1f, "TouchDisable", 0.1f, "EndSlowMotionWheeliEvent", 0.6f);
		Events(side.sideViewAnim, "Tequila", "DisableResetMainCamEvent", 4.9f, "DisableTequilaAnimEvent", 5f);
		Events(side.sideViewAnim, "Anim_Tequila_8sec", "DisableResetMainCamEvent", 7.9f, "DisableTequilaAnimEvent", 8f);
		Events(side.sideViewAnim, "TequilaReset", "DisableResetMainCamEvent", 0.1f, "DisableTequilaAnimEvent", 0.2f);
		Events(side.sideViewAnim, "Sprint", "SprintAnimTempEvent", 0.2f, "DisableSprintAnimEvent", 5f);
		Events(side.sideViewAnim, "Anim_Spirit_4sec", "SprintAnimTempEvent", 0.2f, "DisableSprintAnimEvent", 4f);
		// CameraController sits apart from CameraObject: some of its methods share the names of the
		// messages it sends there.
		CameraController cc = Add<CameraController>("CameraController", rig.transform);
		cc.CameraObject = rig;
		cc.childCamController = cam;
		cc.pivotAnimator = Add<Animator>("Pivot", rig.transform);
		cc.camAnimator = Add<Animator>("CamAnimator", rig.transform);
		GameObject sky = Make("Weather", rig.transform);
		cc.RainParticleGameObject = Inactive(Make("Rain", sky.transform));
		cc.RainSnowParticleGameObject = Inactive(Make("Snow", sky.transform));
		cc.thunderParticleGameObject = Inactive(Make("Thunder", sky.transform));
		cc.star = Inactive(Make("Stars", sky.transform));
		ui.playerLoseScreen.GetComponent<PlayerLoseUIManager>().camControllerBlur = cam;
		return rig;
	}

	// ---- the HUD and the screens GameplayUIManager names ----

	static GameplayUIManager LevelUI()
	{
		Transform canvas = Make("Canvas", null, typeof(Canvas), typeof(GraphicRaycaster)).transform;
		GameObject hud = Make("GameplayUI", canvas, typeof(Animator));
		GameplayUIManager ui = hud.AddComponent<GameplayUIManager>();
		ui.scoreText = Label("Score", hud.transform, "0");
		ui.DistaceText = Label("Distance", hud.transform, "0");
		ui.MultiplierText = Label("Multiplier", hud.transform, "1X");
		ui.coinsText = Label("Caps", hud.transform, "0");
		ui.gemsText = Label("Gems", hud.transform, "0");
		ui.powerBarImage = Make("BikeBarImage", hud.transform);
		ui.powerBar = Add<Slider>("BikeBar", ui.powerBarImage.transform);
		ui.powerBar.maxValue = 100;
		ui.powerUPBar = Inactive(Make("PowerUpBar", hud.transform));
		ui.powerUpFillImage = Add<Image>("PowerUpTimer", ui.powerUPBar.transform);
		ui.powerUpFillImage.type = Image.Type.Filled;
		ui.powerUpIcon = Add<Image>("PowerUpIcon", ui.powerUPBar.transform);
		ui.powerUpIcons = Sprites("PowerUpIcon", 4);
		ui.pauseBtn = Button("PauseButton", hud.transform, ui.PauseButtonClicked).gameObject;
		ui.CountdownNos = Several(3, i => Inactive(Label("Countdown", hud.transform, (3 - i).ToString()).gameObject));
		RestartGame restart = Add<RestartGame>("RestartGame", hud.transform);
		Button("RestarMyGame", restart.transform, restart.RestarMyGame);
		Button("SelectBoy", restart.transform, restart.SelectBoy);
		Button("SelectGirl", restart.transform, restart.SelectGirl);
		ui.achievementPanel = Inactive(Make("AchievementPanel", hud.transform, typeof(ShiningEffect)));
		ui.achievementText = Label("AchievementText", ui.achievementPanel.transform);
		ShiningEffect shine = ui.achievementPanel.GetComponent<ShiningEffect>();
		shine.chaningSprites = new List<Sprite>(Sprites("Shine", 3));
		shine.timeDuration = 6;

		// The tutorial prompt stops the run while it shows (TutorialController); OK closes it.
		ui.tutorialImage = Inactive(Make("TutorialImage", hud.transform, typeof(TutorialController)));
		ui.tutorialText = Label("TutorialText", ui.tutorialImage.transform);
		ui.tutorialLeftImage = Inactive(Make("TutorialLeft", ui.tutorialImage.transform));
		ui.tutorialRightImage = Inactive(Make("TutorialRight", ui.tutorialImage.transform));
		ui.tutorialUpImage = Inactive(Make("TutorialUp", ui.tutorialImage.transform));
		ui.tutorialDownImage = Inactive(Make("TutorialDown", ui.tutorialImage.transform));
		Button("TutorialOK", ui.tutorialImage.transform, ui.CloseTutorialWindow);

		// The screens are the HUD's siblings: the lose screen hides the HUD.
		PauseUIManager pause = Inactive(Make("PauseScreen", canvas)).AddComponent<PauseUIManager>();
		ui.pauseUI = pause.gameObject;
		PlayerLoseUIManager lose = Inactive(Make("LoseScreen", canvas)).AddComponent<PlayerLoseUIManager>();
		ui.playerLoseScreen = lose.gameObject;
		lose.pauseUIManager = pause;
		lose.gameOverPlayerIcons = Sprites("GameOverIcon", 6);
		lose.gameOverPlayerIcon = Add<Image>("GameOverIcon", lose.transform);
		lose.gameOverTitle = Make("GameOverTitle", lose.transform, typeof(RandomGameOverTitles));
		lose.gameOverTitle.GetComponent<RandomGameOverTitles>().GamePlayUI = hud;
		// The save's low-caps pop-up: the code opens it and leaves its closing to the scene.
		lose.coinsLowPopUp = CheckpointCapsLow("LoseCheckpointCapsLow", lose.transform, out lose.coinsLowPopUpBg, out lose.coinsLowPopUpContent);
		Button("LoseCheckpointCapsLowClose", lose.coinsLowPopUp.transform, Activate(lose.coinsLowPopUp, false));
		// The lose screen's save pop-up is SavePointUIManager's, which plays its opening; its closing
		// animation hides it, so its buttons do here. The pause screen's own pop-up closes itself.
		SavePointUIManager savePoint = Inactive(Make("SavePointPopUp", canvas, typeof(Animator))).AddComponent<SavePointUIManager>();
		lose.saveCheckpointPopUpBg = savePoint.background = savePoint.gameObject;
		lose.saveCheckpointPopUpContent = savePoint.popUpContents = Make("Content", savePoint.transform, typeof(Animator));
		savePoint.saveCheckpointsCoinsText = Label("Cost", savePoint.transform);
		Button("SavePointYes", savePoint.transform, savePoint.SaveCheckpointYesButtonClicked, Activate(savePoint.gameObject, false));
		Button("SavePointNo", savePoint.transform, savePoint.SaveCheckpointNoButtonClicked, Activate(savePoint.gameObject, false));
		pause.saveCheckpointPopUp = Inactive(Make("SaveCheckpointPopUp", pause.transform));
		foreach (string pop in new[] { "saveCheckpointPopUpBackground", "saveCheckpointPopUpContents" })
			typeof(PauseUIManager).GetField(pop).SetValue(pause, Make(pop, pause.saveCheckpointPopUp.transform, typeof(Animator)));
		pause.coinsLowPopUp = CheckpointCapsLow("CheckpointCapsLow", pause.transform, out pause.coinsLowPopUpBackground, out pause.coinsLowPopUpContents);
		Button("CheckpointCapsLowClose", pause.coinsLowPopUp.transform, pause.CoinsLowPopUpClose);
		pause.saveCheckpointsCoinsText = Label("Cost", pause.saveCheckpointPopUp.transform);
		Button("SaveCheckpointYes", pause.saveCheckpointPopUp.transform, pause.SaveCheckpointYesButtonClicked);
		Button("SaveCheckpointNo", pause.saveCheckpointPopUp.transform, pause.SaveCheckpointNoButtonClicked);
		Button("Resume", pause.transform, pause.ResumeButtonClicked);
		Button("Restart", pause.transform, pause.RestartButtonClicked);
		Button("SaveCheckpoint", pause.transform, pause.SaveCheckpointButtonClicked);
		Button("LoadCheckpoint", pause.transform, pause.LoadCheckpoint);
		Button("MainMenu", pause.transform, pause.MainMenuButtonClicked);
		pause.mainMenuConfirmPopUp = Inactive(Make("MainMenuConfirm", pause.transform));
		Button("MainMenuYes", pause.mainMenuConfirmPopUp.transform, pause.MainMenuPopUpYes);
		Button("MainMenuNo", pause.mainMenuConfirmPopUp.transform, pause.MainMenuPopUpNo);
		pause.scoreText = Label("PauseScore", pause.transform);
		pause.distanceText = Label("PauseDistance", pause.transform);

		ui.GemsSaveLifeUI = Inactive(Make("RevivePopUp", canvas));
		ui.gemsPopupText = Label("ReviveText", ui.GemsSaveLifeUI.transform);
		Button("ReviveYes", ui.GemsSaveLifeUI.transform, lose.ReviveAndPlayYes);
		Button("ReviveNo", ui.GemsSaveLifeUI.transform, lose.ReviveAndPlayNo);
		Button("ReviveStore", ui.GemsSaveLifeUI.transform, lose.LinkToStore);
		ui.capsLowPopUp = Inactive(Make("CapsLowPopUp", canvas));
		Button("CapsLowClose", ui.capsLowPopUp.transform, lose.CoinsLowPopUpClose);
		Button("CapsLowStore", ui.capsLowPopUp.transform, lose.LinkToStore);

		// The lose screen's buttons and share panels; the share icons mark a reward not yet taken.
		Button("Retry", lose.transform, lose.RetryGame);
		Button("Home", lose.transform, lose.MainMenuScreen);
		Button("LoseStore", lose.transform, lose.StoreScreen);
		Button("LoseSaveCheckpoint", lose.transform, lose.SaveCheckpointButtonClicked);
		Button("LoseLoadCheckpoint", lose.transform, lose.LoadCheckpoint);
		lose.fbShareCapIcon = Label("CapIcon", Button("FacebookShare", lose.transform, lose.fbShareButton).transform, "+CAPS").gameObject;
		lose.gShareCapIcon = Label("CapIcon", Button("GooglePlusShare", lose.transform, lose.CallGooglePlus).transform, "+CAPS").gameObject;
		Button("TwitterShare", lose.transform, lose.twitterShareButton);
		lose.fbSharePanel = Inactive(Make("FacebookSharePanel", lose.transform));
		Button("FacebookShareOk", lose.fbSharePanel.transform, lose.fbShareOk);
		lose.twitterSharePanel = Inactive(Make("TwitterSharePanel", lose.transform));
		Button("TwitterOk", lose.twitterSharePanel.transform, lose.twitterOk);

		// The run's store: the shared builder (ButtonSound is the click its buttons play).
		clickSound = Add<ButtonSoundPlayer>("ButtonSound", canvas);
		ui.storeScreen = Store(canvas, null, null).gameObject;
		Inactive(Make("WinScreen", canvas, typeof(PlayerWinUIManager)));

		// Gameplay settings and the quit dialog, opened from the pause screen in place of it.
		SettingsUIControllerGamePlay settings = Inactive(Make("SettingsScreen", canvas)).AddComponent<SettingsUIControllerGamePlay>();
		Button("Settings", pause.transform, pause.SettingsButtonClicked, Activate(settings.gameObject, true));
		GameSettings(settings);
		QuitUIManager quit = Inactive(Make("QuitScreen", canvas)).AddComponent<QuitUIManager>();
		Button("Quit", pause.transform, ui.QuitButtonClicked, Activate(quit.gameObject, true));
		Button("QuitYes", quit.transform, quit.YesButtonClicked);
		Button("QuitClose", quit.transform, quit.CloseButtonClicked, Activate(quit.gameObject, false));
		Button("QuitSaveCheckpoint", quit.transform, quit.SaveCheckpointButtonClicked, Activate(quit.gameObject, false));

		ui.rateUsPopUp = Inactive(Make("RateUsPopUp", canvas, typeof(RateUsController)));
		Button("RateUsClose", ui.rateUsPopUp.transform, ui.CloseRateUsPopUp);
		Button("RateUs", ui.rateUsPopUp.transform, ui.RateUsClicked);
		ui.popUp = Inactive(Make("NoInternet", canvas));
		ui.errorText = Label("Message", ui.popUp.transform);
		ui.mainmenuLoad = Inactive(Make("LoadingMainMenu", canvas, typeof(MainMenuLoadingProgressBar)));
		ui.gameplayLoad = Inactive(Make("LoadingLevel", canvas, typeof(LoadingProgressBar)));
		return ui;
	}

	/// <summary>A screen's pop-up for a checkpoint that costs more caps than the player has, with the
	/// code's background and contents animators.</summary>
	static GameObject CheckpointCapsLow(string name, Transform screen, out GameObject background, out GameObject contents)
	{
		GameObject popUp = Inactive(Make(name, screen));
		background = Make("Background", popUp.transform, typeof(Animator));
		contents = Make("Contents", popUp.transform, typeof(Animator));
		Label("Message", popUp.transform, "NOT ENOUGH CAPS FOR THE CHECKPOINT");
		return popUp;
	}

	static void GameSettings(SettingsUIControllerGamePlay settings)
	{
		Transform s = settings.transform;
		settings.musicOnImage = Label("MusicOn", s, "MUSIC ON").gameObject;
		settings.musicOffImage = Inactive(Label("MusicOff", s, "MUSIC OFF").gameObject);
		settings.sfxOnImage = Label("SoundOn", s, "SOUND ON").gameObject;
		settings.sfxOffImage = Inactive(Label("SoundOff", s, "SOUND OFF").gameObject);
		Button("MusicButton", s, settings.MusicButtonClicked);
		Button("SoundButton", s, settings.VolumeButtonClicked);
		Button("MusicSelectionButton", s, settings.MusicSelectionPopUpEnable);
		Button("ResetDataButton", s, settings.RestData);
		settings.backButton = Button("SettingsBack", s, settings.BackButtonClicked, Activate(settings.gameObject, false)).gameObject;
		settings.musicSelectionPopUp = Inactive(Make("MusicSelection", s));
		Text[] tracks = Several(5, i => Label("Label", Button("Music" + (i + 1), settings.musicSelectionPopUp.transform, () => settings.ChangeMusicType(i + 1), () => SoundManeger.Instance.SelectMusic()).transform, "MUSIC " + (i + 1)));
		settings.musicOneText = tracks[0]; settings.musicTwoText = tracks[1]; settings.musicThreeText = tracks[2];
		settings.musicFourText = tracks[3]; settings.musicFiveText = tracks[4];
		settings.backToSettingsButton = Inactive(Button("MusicSelectionClose", s, settings.MusicSelectionPopUpDisable).gameObject);
	}

	// ---- the world ----

	/// <summary>The pooled world: the managers with their "prefab" objects, two straight blocks that
	/// leapfrog and a curve piece (BlockManager), the obstacle placers, the tutorial's pieces and
	/// the level's own scenery.</summary>
	static void World(int level, Transform prefabs, PlayerControllerMove[] runners, GameplayUIManager ui)
	{
		string[] names = level == 1 ? new[] { "Los_Angeles_A_Mdl", "Los_Angeles_B_Mdl" } : level == 2 ? new[] { "MainPiece", "CanalBridgePiece" } : new[] { "Amazon_B_Mdl", "Amazon_A_Mdl" };

		ObstacleManager om = Add<ObstacleManager>("ObstacleManager", null);
		om.obstacleHolder = Make("Obstacles", null).transform;
		om.isAmazonLevel = level == 3;
		om.staticObstacles = new List<GameObject> { StaticObstacle("Barricade", prefabs, 0, 1), StaticObstacle("BarricadeSlide", prefabs, 1.2f, 1.8f), StaticObstacle("BeerChart", prefabs, 0, 1.2f, "BeerCart"), Manhole(prefabs) };
		if (level == 1) om.staticObstacles.Add(RoadCrossing(prefabs));
		om.dynamicObstacles = level == 1 ? new List<GameObject> { Vehicle("Bus", prefabs, "BusRayPoint"), Vehicle("Auto", prefabs, "AutoRayPoint") }
			: level == 2 ? new List<GameObject> { Vehicle("Auto", prefabs, "AutoRayPoint"), Vehicle("Truck", prefabs, "CarRayPoint", ObstacleManager.Obstacle.kTruck) }
			: new List<GameObject> { Animal(prefabs) };
		om.roadCrossingObstacles = new List<GameObject> { Vehicle("Auto", prefabs, "AutoRayPoint") };
		om.roadCrossingObstacles[0].GetComponent<VehicleMovement>().layerMask = 0;
		om.staticCaps_FiveStright = new List<GameObject> { CapsRow("Caps3Prefab", prefabs, 3), CapsRow("Caps5Prefab", prefabs, 5) };

		CapManager caps = Add<CapManager>("CapManager", null);
		caps.capsHolder = Make("Caps", null).transform;
		caps.caps = new List<GameObject> { Cap("Cap", prefabs, null).gameObject };
		CoinManager coins = Add<CoinManager>("CoinManager", null);
		coins.coinHolder = caps.capsHolder;
		coins.coinPrefab = Cap("Coin", prefabs, null);
		coins.bigCoinPrefab = Cap("BigCoin", prefabs, null);
		PowerUpManager powers = Add<PowerUpManager>("PowerUpManager", null);
		powers.powerUpHolder = Make("PowerUps", null).transform;
		powers.spawnPercent = 4; powers.powerPercent = 2;
		powers.powerupSegregation = new[] { 10, 20, 30, 40, 50, 60, 70 };
		foreach (string p in new[] { "Tequila", "Sprite", "Magnet", "CapsDoubler", "BonusScore", "Gems", "Shield" })
			typeof(PowerUpManager).GetField(p.Substring(0, 1).ToLower() + p.Substring(1) + "Prefab").SetValue(powers, Pickup(p, prefabs));

		// The placers that LABlocks moves to its spawn points; it picks among all but the last.
		om.obstaclePlacerArray = new List<GameObject> { Placer("PlacerA"), Placer("PlacerB"), CapPlacer(), Placer("PlacerC") };
		// GC and AZ index six: each piece picks from its own range (LABlocks' select methods).
		if (level != 1) om.obstaclePlacerArray.AddRange(new[] { Placer("PlacerD"), Placer("PlacerE") });

		// The start: the bank's street, then two straight blocks and the curve piece.
		StartPiece(level);
		WorldManager world = Add<WorldManager>("WorldManager", null);
		GameObject a = Block(names[0], level, 0), b = Block(names[1], level, BlockLength);
		GameObject curve = Curve(a, runners);
		world.Paths = new[] { a, b, curve };
		Link(a, curve, b);
		Link(b, curve, a);
		Tutorial(ui);
		Scenery(level);
	}

	static GameObject StaticObstacle(string name, Transform prefabs, float bottom, float height, string rayName = "RayPoint")
	{
		GameObject go = Make(name, prefabs, typeof(ObstacleTriggerFalse));
		Box(go, new Vector3(0, bottom + height / 2, 0), new Vector3(3.2f, height, 0.8f), false, ObstacleLayer, "FrontDieObstacles");
		ObstacleMainClass o = go.AddComponent<ObstacleMainClass>();
		// The retiring ray looks back along the run, so it meets MoveCar once the runner has passed.
		o.rayPoint = Point(rayName, go.transform, new Vector3(0, 1, 0), 180);
		o.layerMask = 1 << MoveCarLayer;
		return go;
	}

	static GameObject Manhole(Transform prefabs)
	{
		GameObject go = Make("Man_hole", prefabs, typeof(AudioSource));
		SewageControl s = go.AddComponent<SewageControl>();
		s.obstacleType = ObstacleManager.Obstacle.kManHole;
		s.lid = BoxObject("Lid", go.transform, new Vector3(0, 0.6f, 0), new Vector3(3.2f, 1.2f, 0.4f), false, ObstacleLayer, "FrontDieObstacles");
		s.speed = 200;
		s.manHoleSounds = new[] { Clip("ManHole", 1) };
		s.rayPoint = Point("RayPoint", go.transform, new Vector3(0, 1, 0), 180);
		s.layerMask = 1 << MoveCarLayer;
		return go;
	}

	static GameObject RoadCrossing(Transform prefabs)
	{
		// Inactive, so that the pool's copies cross only when a placer puts one on the road.
		GameObject go = Inactive(Make("RoadCrossing", prefabs));
		RoadCrossingObstacle r = go.AddComponent<RoadCrossingObstacle>();
		r.leftSpawnPoint = Point("LeftSpawn", go.transform, new Vector3(-14, 0, 0), 90);
		r.rightSpawnPoint = Point("RightSpawn", go.transform, new Vector3(14, 0, 0), -90);
		float[] stops = { 7, Lane, 0, -Lane, -7 };
		r.stoppingPoints = Several(5, i => Point("Stop" + i, go.transform, new Vector3(stops[i], 0, 0)));
		Make("RayPoint", go.transform, typeof(RoadCrossingRayPoint));
		return go;
	}

	static GameObject Vehicle(string name, Transform prefabs, string rayName, ObstacleManager.Obstacle type = ObstacleManager.Obstacle.kBus, int layer = ObstacleLayer, string tag = "Obstacles")
	{
		GameObject go = Make(name, prefabs, typeof(AudioSource));
		BoxCollider box = Box(go, new Vector3(0, 1, 0), new Vector3(2.4f, 2, 4), true, layer, tag);
		VehicleMovement v = go.AddComponent<VehicleMovement>();
		v.obstacleType = type;
		v.maxMovementSpeed = 20; v.wheelRotationSpeed = 360; v.rayDetection = 45;
		// Like the obstacles' ray point it faces back, so -forward looks at the oncoming runner.
		v.rayPoint = Point("RayPoint", go.transform, new Vector3(0, 1, 0), 180);
		v.layerMask = 1 << MoveCarLayer;
		v.ChildCollider = box;
		v.tyres = Several(4, i => Make("Tyre" + i, go.transform, typeof(WheelRolling)).transform);
		v.truckBody = Several(2, i => Make("Body" + i, go.transform));
		v.animalAnimation = go.AddComponent<Animation>();
		DynamicObstacleSoundManager s = go.AddComponent<DynamicObstacleSoundManager>();
		s.vehicleFrountRayPoint = Point(rayName, go.transform, new Vector3(0, 1, 2), 180);
		s.layerMask = 1 << MoveCarLayer; s.rayDetection = 45;
		return go;
	}

	static GameObject Animal(Transform prefabs)
	{
		GameObject go = Vehicle("Jaguaar", prefabs, "AnimalRayPoint", ObstacleManager.Obstacle.kHummer, AnimalLayer, "FrontDieObstacles");
		go.AddComponent<AnimalController>();
		go.GetComponent<VehicleMovement>().maxMovementSpeed = 12;
		return go;
	}

	static CoinContoller Cap(string name, Transform parent, Transform slot)
	{
		GameObject go = Make(name, parent);
		Box(go, Vector3.zero, new Vector3(0.8f, 0.8f, 0.8f), true, GroundLayer);
		CoinContoller c = go.AddComponent<CoinContoller>();
		c.coinValue = 1;
		c.swpnPoint = slot != null ? slot : go.transform;
		c.layerMask = 1 << RunnerLayer | 1 << ShieldLayer;
		Make("Mesh", go.transform, typeof(CapsRotate));
		return c;
	}

	/// <summary>A row of caps, each going back to its slot when the row is placed again.</summary>
	static GameObject CapsRow(string name, Transform prefabs, int count)
	{
		GameObject go = Make(name, prefabs);
		for (int i = 0; i < count; i++)
		{
			Transform slot = Point("Slot" + i, go.transform, new Vector3(0, 1, -3 * i));
			Cap("Cap", go.transform, slot).transform.localPosition = slot.localPosition;
		}
		return go;
	}

	/// <summary>A pickup named as PlayerControllerMove's OnTriggerEnter expects; a pooled one retires
	/// itself once the runner has passed.</summary>
	static GameObject Pickup(string name, Transform parent, bool pooled = true)
	{
		GameObject go = Make(name, parent);
		Box(go, Vector3.zero, new Vector3(1.5f, 6, 1.5f), true, GroundLayer);
		Transform ray = Point("RayPoint", go.transform, Vector3.zero);
		if (name == "Gems")
		{
			PowerUpGemsMainClass g = go.AddComponent<PowerUpGemsMainClass>();
			g.rayPoint = ray; g.layerMask = 1 << MoveCarLayer;
			g.gemsParent = Make("Gem", go.transform, typeof(PowerUpRotate));
			g.gemsParticleEffect = Make("GemsEffect", go.transform);
		}
		else if (pooled)
		{
			PowerUpMainClass p = go.AddComponent<PowerUpMainClass>();
			p.rayPoint = ray; p.layerMask = 1 << MoveCarLayer;
		}
		Make("Mesh", go.transform, typeof(PowerUpRotate));
		return go;
	}

	static Transform LanePoint(string name, Transform parent, int lane, float z) { return Point(name, parent, new Vector3(lane * Lane, 0, z)); }

	/// <summary>An obstacle placer: its static points (two rows of three lanes), vehicle points and
	/// cap rows cover 45 units of road.</summary>
	static GameObject Placer(string name)
	{
		GameObject go = Inactive(Make(name, null));
		ObstaclePlacer p = go.AddComponent<ObstaclePlacer>();
		string[] lanes = { "Left", "Center", "Right" };
		p.staticObstaclePointsList = new List<Transform>();
		for (int row = 1; row <= 2; row++)
			for (int lane = -1; lane <= 1; lane++)
				p.staticObstaclePointsList.Add(LanePoint(lanes[lane + 1] + row, go.transform, lane, row * 20 - 6));
		p.dynamicObstaclePointsList = new List<Transform> { LanePoint("VehicleLeft", go.transform, -1, 44), LanePoint("VehicleRight", go.transform, 1, 44) };
		p.staticCapsFivePointsList = new List<Transform> { LanePoint("Coin5", go.transform, 0, 2), LanePoint("Coin3", go.transform, -1, 22), LanePoint("Coin5", go.transform, 1, 22) };
		return go;
	}

	static GameObject CapPlacer()
	{
		GameObject go = Inactive(Make("CapPlacer", null));
		CapPlacerScript c = go.AddComponent<CapPlacerScript>();
		c.staticObstaclePointsList = new List<Transform>();
		for (int i = 0; i < 8; i++) c.staticObstaclePointsList.Add(Point("Cap" + i, go.transform, new Vector3((i % 3 - 1) * Lane, 1, 4 + 5 * i)));
		return go;
	}

	/// <summary>A straight block: ground, BlockManager's marker and its two spawns at the block's end,
	/// the lane markers (PlaceMidPoint), LABlocks with its spawn points and the power-up placer.</summary>
	static GameObject Block(string name, int level, float z)
	{
		GameObject go = Inactive(Make(name, null, typeof(LABlocks), typeof(PlaceMidPoint)));
		go.transform.position = new Vector3(0, 0, z);
		// The ground is deep, so that a fast landing meets it (the stand-in moves in steps).
		BoxObject("Base", go.transform, new Vector3(0, -5, BlockLength / 2), new Vector3(16, 10, BlockLength), false, GroundLayer);
		Point("Marker", go.transform, new Vector3(0, 10, BlockLength * 0.6f)).gameObject.AddComponent<BlockManager>().layerMask = 1 << PathLayer;
		PlaceMidPoint mid = go.GetComponent<PlaceMidPoint>();
		mid.midPointLane1 = LanePoint("Lane1", go.transform, -1, 0);
		mid.midPointLane2 = LanePoint("Lane2", go.transform, 0, 0);
		mid.midPointLane3 = LanePoint("Lane3", go.transform, 1, 0);
		LABlocks blocks = go.GetComponent<LABlocks>();
		blocks.level = level;
		blocks.ObstacleSpawnPoints = new[] { Point("ObstacleSpawn1", go.transform, new Vector3(0, 0, 12)), Point("ObstacleSpawn2", go.transform, new Vector3(0, 0, 66)) };
		blocks.PowerSpawnPoint = Point("PowerSpawn", go.transform, new Vector3(0, 0, 40));
		blocks.powerUps = Make("PowerPlacer", go.transform, typeof(PowerPlacer));
		PowerPlacer placer = blocks.powerUps.GetComponent<PowerPlacer>();
		placer.level = level;
		placer.totalpowerSpawn = Several(6, i => Point("PowerPoint" + i, blocks.powerUps.transform, new Vector3(0, 1, 10 * i)));
		if (level == 1) People(go.transform);
		else if (level == 2 && name == "CanalBridgePiece") blocks.bridge_AZ = Bridge(go.transform);
		else if (level == 2) Rocks(go.transform);
		else Amazon(go.transform, name == "Amazon_A_Mdl");
		return go;
	}

	/// <summary>LA's people: CharacterScript walks two and seats one on each block.</summary>
	static void People(Transform block)
	{
		CharacterScript people = Add<CharacterScript>("NPCs", block);
		people.ObjList = new List<GameObject>(Several(2, i => Make("City@Person@V01", people.transform, typeof(Animation), typeof(CharacterMovement))));
		people.femaleObjList = new List<GameObject>(Several(2, i => Make("Girl_Character", people.transform, typeof(Animation), typeof(CharacterMovement))));
		people.NPCspawns1 = new List<Transform>(Several(2, i => Point("Walk1_" + i, block, new Vector3(i == 0 ? -9 : 9, 0, 20), 180 * i)));
		people.NPCspawns2 = new List<Transform>(Several(2, i => Point("Walk2_" + i, block, new Vector3(i == 0 ? -9 : 9, 0, 80), 180 * i)));
		people.NPCsittingA = new List<Transform> { Point("SitA", block, new Vector3(-10, 0, 50), 90) };
		people.NPCsittingB = new List<Transform> { Point("SitB", block, new Vector3(10, 0, 50), -90) };
	}

	/// <summary>GC's bridge: BridgeFalling's ray meets the runner's StartFalling and drops one lane,
	/// whose fall collider (FallDown) kills a runner who lands on it.</summary>
	static GameObject Bridge(Transform block)
	{
		BridgeFalling bridge = Make("Bridge", block, typeof(AudioSource), typeof(Animator)).AddComponent<BridgeFalling>();
		bridge.bridgeAnim = bridge.GetComponent<Animator>();
		bridge.rayPoint = Point("RayPoint", bridge.transform, new Vector3(0, 10, 50));
		bridge.layerMask = 1 << FallingLayer;
		bridge.bridgeFallingSound = Clip("BridgeFalling", 2);
		int[] lanes = { 1, -1, 0 };
		bridge.fallColliders = Several(3, i => BoxObject("Fall" + i, bridge.transform, new Vector3(lanes[i] * Lane, 0.05f, 60), new Vector3(3.4f, 0.1f, 20), false, GroundLayer, "FallDown"));
		return bridge.gameObject;
	}

	/// <summary>GC's rocks by the road: RockFalling plays a fall when StartFalling passes under its ray.</summary>
	static void Rocks(Transform block)
	{
		foreach (string name in new[] { "Rock", "Cave_collapse" })
		{
			RockFalling rock = Make(name, block, typeof(Animation)).AddComponent<RockFalling>();
			rock.transform.localPosition = new Vector3(name == "Rock" ? -9 : 9, 0, name == "Rock" ? 40 : 90);
			rock.startRay = Point("StartRay", rock.transform, new Vector3(0, 10, 0));
			rock.layerMask = 1 << FallingLayer;
		}
	}

	/// <summary>AZ's block: AzEnvironments places the monkeys (MonkeyMovement) and the light rays; block
	/// A holds a pond whose water (Drown) kills a runner who steps in.</summary>
	static void Amazon(Transform block, bool pond)
	{
		AzEnvironments env = Add<AzEnvironments>("Environment", block);
		env.level = 3;
		env.monkeyPoints = Several(5, i => Point(i == 0 ? "OnTree" : "OnGround", block, new Vector3(i % 2 == 0 ? -9 : 9, i == 0 ? 6 : 0, 10 + 22 * i)));
		env.monkeys = Several(3, i =>
		{
			GameObject monkey = Inactive(Make("Monkey", block));
			Make("MonkeyMesh", monkey.transform, typeof(Animation), typeof(MonkeyMovement));
			return monkey;
		});
		env.lightRayPoints = Several(3, i => Point("LightPoint" + i, block, new Vector3(0, 12, 30 * i + 15)));
		env.lightRays = Several(2, i => Inactive(Make("LightRay" + i, block)));
		if (pond) BoxObject("Water", block, new Vector3(-Lane, 0.05f, 90), new Vector3(3.4f, 0.1f, 12), false, GroundLayer, "Drown");
	}

	/// <summary>BlockManager's Paths: 0 the curve piece, 1 the next straight block; both spawn at the end.</summary>
	static void Link(GameObject block, GameObject curve, GameObject next)
	{
		BlockManager m = block.GetComponentsInChildren<BlockManager>(true)[0];
		m.Paths = new[] { curve, next };
		Transform end = Point("Spawn", block.transform, new Vector3(0, 0, BlockLength));
		m.spawn = new[] { end, end };
	}

	/// <summary>The curve piece: RandomWorld shows the left or the right turn. Each has its ground, the
	/// marker that CharacterMainClass's ray meets (RayLeftMain or RayRightMain), the waypoints that
	/// hoMove follows, and its own BlockManager that places the next straight block at the exit.</summary>
	static GameObject Curve(GameObject next, PlayerControllerMove[] runners)
	{
		GameObject go = Inactive(Make("CurvePiece", null, typeof(RandomWorld)));
		go.transform.position = new Vector3(0, 0, -1000);
		RandomWorld random = go.GetComponent<RandomWorld>();
		Transform[] paths = new Transform[2];
		for (int side = 0; side < 2; side++)
		{
			float s = side == 0 ? -1 : 1;
			GameObject turn = Make(side == 0 ? "LeftTurn" : "RightTurn", go.transform);
			BoxObject("Base", turn.transform, new Vector3(s * 6.5f, -5, 18.5f), new Vector3(27, 10, 37), false, GroundLayer);
			BoxObject(side == 0 ? "RayLeftMain" : "RayRightMain", turn.transform, new Vector3(0, 1, 14.5f), new Vector3(14, 2, 1), true, 0);
			paths[side] = Make(side == 0 ? "LeftPath" : "RightPath", turn.transform).transform;
			Point("Way0", paths[side], new Vector3(0, 0, 20));
			for (int i = 1; i <= 6; i++)
			{
				float angle = i * 15 * Mathf.Deg2Rad;
				Point("Way" + i, paths[side], new Vector3(s * (10 - 10 * Mathf.Cos(angle)), 0, 20 + 10 * Mathf.Sin(angle)), s * i * 15);
			}
			Point("Way7", paths[side], new Vector3(s * 20, 0, 30), s * 90);
			BlockManager m = Point("Marker", turn.transform, new Vector3(s * 15, 10, 30)).gameObject.AddComponent<BlockManager>();
			m.layerMask = 1 << PathLayer;
			Transform exit = Point("Spawn", turn.transform, new Vector3(s * 20, 0, 30), s * 90);
			m.Paths = new[] { next, next };
			m.spawn = new[] { exit, exit };
		}
		random.pathAMesh = paths[0].parent.gameObject;
		random.pathBMesh = paths[1].parent.gameObject;
		foreach (PlayerControllerMove r in runners)
		{
			r.hoMoveScript.pathContainerLeft = paths[0];
			r.hoMoveScript.pathContainerRight = paths[1];
		}
		return go;
	}

	/// <summary>The street in front of the bank: GameBeginning's beer carts, one big obstacle, and the
	/// bank's roof that DisableWorld's ray hides once the runner is out.</summary>
	static void StartPiece(int level)
	{
		GameObject go = Make("StartPiece", null, typeof(GameBeginning));
		go.transform.position = new Vector3(0, 0, -30);
		BoxObject("Base", go.transform, new Vector3(0, -5, 15), new Vector3(16, 10, 30), false, GroundLayer);
		go.GetComponent<GameBeginning>().beerCarts = new List<Transform> { Point("Cart1", go.transform, new Vector3(-7, 0, 20)), Point("Cart2", go.transform, new Vector3(7, 0, 20)) };
		GameObject bank = Make("Bank", go.transform);
		BoxObject("DisableParent", bank.transform, new Vector3(0, 8, 30), new Vector3(16, 1, 4), true, 0);
		BigObstaclePlacing big = Make("BigObstacles", go.transform, typeof(BigObstaclePlacing)).GetComponent<BigObstaclePlacing>();
		big.spawns = new List<Transform> { Point("BigSpawn1", go.transform, new Vector3(-10, 0, 10)), Point("BigSpawn2", go.transform, new Vector3(10, 0, 10)) };
		big.bigObstacles = new List<GameObject> { Inactive(Make("Truck", go.transform)), Inactive(Make("Bus", go.transform)) };
	}

	/// <summary>The tutorial's pieces (GameplayUIManager.tutorialAsset): the barricade to jump, the one to
	/// slide under (where a death in the tutorial starts again), and the pickups and caps its
	/// prompts speak of, on the run's first straight stretch.</summary>
	static void Tutorial(GameplayUIManager ui)
	{
		GameObject go = Make("TutorialAsset", null);
		ui.tutorialAsset = go;
		ui.tutorialBarricade = BoxObject("TutorialBarricade", go.transform, new Vector3(0, 0.5f, 262), new Vector3(12, 1, 0.8f), false, ObstacleLayer, "FrontDieObstacles");
		ui.tutorialSlideBarricade = BoxObject("TutorialSlideBarricade", go.transform, new Vector3(0, 2.1f, 440), new Vector3(12, 1.8f, 0.8f), false, ObstacleLayer, "FrontDieObstacles");
		Pickup("BonusScore", go.transform, false).transform.localPosition = new Vector3(0, 1, 620);
		Pickup("Sprite", go.transform, false).transform.localPosition = new Vector3(0, 1, 1700);
		Pickup("Tequila", go.transform, false).transform.localPosition = new Vector3(0, 1, 2100);
		for (int i = 0; i < 2; i++)
		{
			GameObject row = CapsRow("TutorialCaps", go.transform, 5);
			row.transform.localPosition = new Vector3(0, 0, 2450 + 200 * i);
			row.transform.localEulerAngles = new Vector3(0, 180, 0);
		}
	}

	/// <summary>The sky's plane and cloud, and LA's skyline.</summary>
	static void Scenery(int level)
	{
		GameObject sky = Make("Sky", null);
		PlaneController plane = Add<PlaneController>("Plane", sky.transform);
		plane.speed = 30;
		plane.pathArray = Several(2, i => Point("PlanePath" + i, sky.transform, new Vector3(i == 0 ? -200 : 200, 80, 300), i == 0 ? 90 : -90));
		CloudController cloud = Add<CloudController>("Cloud", sky.transform);
		cloud.transform.localPosition = new Vector3(-100, 60, 400);
		cloud.minSpeed = 20; cloud.maxSpeed = 40; cloud.pointB = new Vector3(100, 60, 400);
		if (level != 1) return;
		// LA's skyline moves on ahead each time the runner reaches its trigger.
		GameObject skyline = Make("LosAngeles", null);
		skyline.transform.position = new Vector3(0, 0, 1500);
		MoveLoseAgeles move = BoxObject("MoveTrigger", skyline.transform, Vector3.zero, new Vector3(16, 4, 2), true, 0).AddComponent<MoveLoseAgeles>();
		move.LA = skyline;
		move.Swpan1 = skyline.transform;
	}
}
