// The "MainMenu" scene: the managers, the music, the menu characters and the menu's screens,
// wired as the scene file would hold them.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Shared click sound: Music assigns it and MenuButton reads it, so Music has to run before any
	/// MenuButton call, or MenuButton dereferences null.
	/// </summary>
	static ButtonSoundPlayer clickSound;

	/// <summary>A menu button: the click sound first, then the handlers.</summary>
	static Button MenuButton(string name, Transform parent, params UnityAction[] onClick)
	{
		// The click sound is handed to Button before the handlers are added below, so the click
		// listener is added ahead of them, and a UnityEvent calls its listeners in the order they
		// were added.
		Button b = Button(name, parent, clickSound.PlaySound);
		// With no handlers passed, the button only plays the click.
		foreach (UnityAction a in onClick) b.onClick.AddListener(a);
		return b;
	}

	/// <summary>The music source: SoundManeger with its tracks, and the button click sound.</summary>
	static SoundManeger Music(Transform parent)
	{
		// The SoundManeger sits on an object made with its own AudioSource, and the select and
		// play-button sources are separate children under it.
		SoundManeger music = Make("SoundManager", parent, typeof(AudioSource)).AddComponent<SoundManeger>();
		music.backgroundMusics = new[] { Clip("Track1", 150), Clip("Track2", 170), Clip("Track3", 190) };
		music.menuBackGroundMusic = Clip("MenuMusic", 120);
		music.selectMusicAudioSource = Add<AudioSource>("SelectMusicSource", music.transform);
		music.playButtonAudioSource = Add<AudioSource>("PlayButtonSource", music.transform);
		// This is where the static clickSound gets its value, so every MenuButton built after this
		// call plays this component's sound.
		clickSound = Make("ButtonSound", parent).AddComponent<ButtonSoundPlayer>();
		clickSound.mainMenuAudioSource = Add<AudioSource>("ClickSource", clickSound.transform);
		clickSound.mainMenuAudioSource.clip = Clip("Click", 0.2f);
		return music;
	}

	/// <summary>
	/// The steps run in a fixed order: Music comes before the first MenuButton, and Store comes
	/// before menu.storeUIManager is read. Settings and CharacterShop run last because Settings
	/// looks up main's "Title" child made above. Each screen is wired completely before it is set
	/// inactive.
	/// </summary>
	static void MainMenuScene()
	{
		Managers();
		// A null parent leaves the music and click-sound objects at the scene root rather than
		// under the canvas.
		Music(null);
		ColorPicker colors = Make("ColorPicker", null).AddComponent<ColorPicker>();
		colors.font_NormalColor = Color.white;
		colors.font_PressedColor = new Color(0.92f, 0.77f, 0.51f);
		colors.fontStroke_NormalColor = Color.black;
		colors.fontStroke_PressedColor = new Color(0.3f, 0.15f, 0);
		GameObject camera = Make("Main Camera", null, typeof(Camera), typeof(CameraWobble));
		camera.tag = "MainCamera";

		// Every screen below is a child of this canvas and a sibling of MainMenu, so hiding main
		// does not hide an open screen.
		Transform canvas = Make("Canvas", null, typeof(Canvas), typeof(GraphicRaycaster), typeof(Resolution)).transform;
		GameObject main = Make("MainMenu", canvas);
		MainMenuUIManager menu = main.AddComponent<MainMenuUIManager>();
		menu.capsText = Label("Caps", main.transform);
		menu.gemsText = Label("Gems", main.transform);
		menu.yourScoreText = Label("BestScore", main.transform);
		GameObject title = Make("Title", main.transform);
		// The delays grow with the index: Star1 gets 0.5, Star2 gets 1.0 and Star3 gets 1.5.
		for (int i = 1; i <= 3; i++)
			Make("Star" + i, title.transform, typeof(Image), typeof(Animator)).AddComponent<StarsControll>().delayTime = 0.5f * i;
		ShiningEffect shine = Make("Shine", title.transform).AddComponent<ShiningEffect>();
		shine.chaningSprites = new List<Sprite> { new Sprite(), new Sprite(), new Sprite() };
		shine.timeDuration = 3;

		// the screens, each opened by its button
		LevelSelectionUIManager levels = Make("LevelSelection", canvas).AddComponent<LevelSelectionUIManager>();
		TournamentPopUpUIManager tournament = Make("TournamentPopUp", canvas).AddComponent<TournamentPopUpUIManager>();
		LoadingUIManager loading = Make("Loading", canvas).AddComponent<LoadingUIManager>();
		SettingsUIManager settings = Make("Settings", canvas).AddComponent<SettingsUIManager>();
		GameObject achievements = Make("Achievements", canvas);
		CharacterSelection shop = Make("CharacterShop", canvas).AddComponent<CharacterSelection>();
		// Store builds the store screen and, beside it, the billing object. Passing a non-null
		// menu leaves out the StoreContinue button.
		menu.storeScreen = Store(canvas, main, menu).gameObject;
		menu.settings = settings.gameObject;
		menu.leaderboardScreen = achievements;
		menu.loadingScreen = loading.gameObject;
		// This works only because Store added a StoreUIManager to the same object that storeScreen
		// now holds.
		menu.storeUIManager = menu.storeScreen.GetComponent<StoreUIManager>();

		// the menu's buttons
		MenuButton("PlayButton", main.transform, Activate(levels.gameObject, true));
		// TournamentStarted runs before the popup is activated, because the listeners run in the
		// order they are given.
		MenuButton("TournamentButton", main.transform, menu.TournamentStarted, Activate(tournament.gameObject, true));
		MenuButton("StoreButton", main.transform, menu.StoreButtonClicked);
		MenuButton("SettingsButton", main.transform, menu.SettingsButtonClicked);
		MenuButton("LeaderboardsButton", main.transform, menu.LeaderBoardsButtonClicked);
		MenuButton("LoadCheckpointButton", main.transform, menu.LoadCheckPointClicked);
		// The shop opens and main is hidden; CharacterShopClose, built in CharacterShop, reverses
		// both steps.
		MenuButton("CharactersButton", main.transform, Activate(shop.gameObject, true), Activate(main, false));
		// The direct-play buttons are children of QuickPlay, so they share main's visibility.
		MainMenu direct = Make("QuickPlay", main.transform).AddComponent<MainMenu>();
		MenuButton("PlayLA", direct.transform, direct.LA);
		MenuButton("PlayGC", direct.transform, direct.GC);
		MenuButton("PlayAmazon", direct.transform, direct.Amazon);
		MenuButton("RestoreGame", direct.transform, direct.RestoreGame);
		AchivementSubMenuSelecter achieveMenu = main.AddComponent<AchivementSubMenuSelecter>();
		achieveMenu.achieveButton = Make("AchievementsMenu", main.transform);
		// The submenu and the full mask below both start inactive. Each button inside the submenu
		// calls OtherButtonClick before its own action.
		achieveMenu.achieveButton.SetActive(false);
		MenuButton("AchieveButton", main.transform, achieveMenu.OnAchieveBtnClick);
		achieveMenu.fullMaskButton = MenuButton("FullMask", main.transform, achieveMenu.OtherButtonClick).gameObject;
		achieveMenu.fullMaskButton.SetActive(false);
		MenuButton("AchievementsButton", achieveMenu.achieveButton.transform, achieveMenu.OtherButtonClick, menu.AchievementButtonClicked);
		MenuButton("GoogleAchievementsButton", achieveMenu.achieveButton.transform, achieveMenu.OtherButtonClick, menu.AchievementGoogleClicked);
		Label("Title", achievements.transform, "ACHIEVEMENTS");
		// The achievements screen has no manager component, so this button closes it by
		// deactivating it directly.
		MenuButton("AchievementsClose", achievements.transform, Activate(achievements, false));
		TextClrReset reset = main.AddComponent<TextClrReset>();
		reset.ColorResetBtns = new List<FntClrChange>();
		// Passing true includes inactive buttons, so those in the hidden AchievementsMenu are
		// covered. Each button gets a FntClrChange whose buttonText is a new Label child with Text
		// and Outline, and the same component goes into the reset list. Buttons parented to main
		// after this loop, such as NextCharacter and PreviousCharacter, get none.
		foreach (Button b in main.GetComponentsInChildren<Button>(true))
		{
			FntClrChange label = b.gameObject.AddComponent<FntClrChange>();
			label.buttonText = Make("Label", b.transform, typeof(Text), typeof(Outline));
			reset.ColorResetBtns.Add(label);
		}

		// the characters on the menu stage
		RonnieController ronnie = Make("Characters", null).AddComponent<RonnieController>();
		ronnie.maleCharacter = MenuCharacter("Boy", ronnie.transform);
		ronnie.femaleCharacter = MenuCharacter("Lady", ronnie.transform);
		// Left and right are placed at x = -3 and x = 3, and Center keeps the position Make gives
		// it.
		ronnie.spawnPointLeft = Make("Left", ronnie.transform).transform;
		ronnie.spawnPointLeft.position = new Vector3(-3, 0, 0);
		ronnie.spawnPointCenter = Make("Center", ronnie.transform).transform;
		ronnie.spawnPointRight = Make("Right", ronnie.transform).transform;
		ronnie.spawnPointRight.position = new Vector3(3, 0, 0);
		// Next and previous share one handler that takes no argument.
		ronnie.nextBtn = MenuButton("NextCharacter", main.transform, ronnie.NextNPreviousButtonPressed).gameObject;
		ronnie.previousBtn = MenuButton("PreviousCharacter", main.transform, ronnie.NextNPreviousButtonPressed).gameObject;

		// level choice, loading and the tournament
		levels.mainMenu = main;
		levels.tournamentPopUp = tournament.gameObject;
		levels.loadingScreen = loading.gameObject;
		// Each LevelPanel call returns the empty "Best" text for that level. It also fills the
		// level's Description and PanelAnimate fields with the same GameObject.
		levels.laHighscoreText = LevelPanel(levels, "LA", "LOS ANGELES", out levels.losAneglesDescription, out levels.laPanelAnimate);
		levels.gcHighscoreText = LevelPanel(levels, "GC", "GRAND CANYON", out levels.grandCanyonDescription, out levels.gcPanelAnimate);
		levels.azHighscoreText = LevelPanel(levels, "AZ", "AMAZON", out levels.amazonDescription, out levels.azPanelAnimate);
		levels.titleAnimate = Make("Title", levels.transform, typeof(Animator));
		levels.arrowsAnimate = Make("Arrows", levels.transform, typeof(Animator));
		// Back first calls BackButtonClicked and then hides the level screen.
		levels.backButtonAnimate = MenuButton("LevelBackButton", levels.transform, levels.BackButtonClicked, Activate(levels.gameObject, false)).gameObject;
		levels.backButtonAnimate.AddComponent<Animator>();
		// The level screen's PlayButtonClicked runs first, then the menu's PlayButtonClicked.
		levels.playButtonAnimate = MenuButton("LevelPlayButton", levels.transform, levels.PlayButtonClicked, menu.PlayButtonClicked).gameObject;
		levels.playButtonAnimate.AddComponent<Animator>();
		for (int i = 1; i <= 3; i++)
		{
			// The copy gives each lambda its own value, because a for loop's variable is shared
			// across iterations. Without it, every button would pass 4, the value after the loop;
			// with it, Level1 to Level3 pass 1 to 3.
			int level = i;
			MenuButton("Level" + i, levels.transform, () => levels.ChangeModeType(level));
		}
		// Level selection is hidden only after all of its children exist and are wired.
		levels.gameObject.SetActive(false);
		loading.mainMenuScreen = main;
		loading.levelSelectionScreen = levels.gameObject;
		loading.loadingBar = Add<Slider>("LoadingBar", loading.transform);
		loading.tipText = Label("Tip", loading.transform);
		tournament.levelSelection = levels.gameObject;
		tournament.numOfThifesRemaining = Label("ThievesRemaining", tournament.transform);
		// thiefsText and numOfThifesRemaining refer to the same label object.
		tournament.thiefsText = tournament.numOfThifesRemaining.gameObject;
		tournament.startTournamentButton = MenuButton("StartTournament", tournament.transform, tournament.StartTournament).gameObject;
		tournament.continueButton = MenuButton("ContinueTournament", tournament.transform, tournament.ContinueTournament).gameObject;
		tournament.restartTournamentButton = MenuButton("RestartTournament", tournament.transform, tournament.TournamentRestart).gameObject;
		MenuButton("TournamentLevels", tournament.transform, tournament.LevelSelectionClicked);
		MenuButton("TournamentClose", tournament.transform, tournament.CloseButtonClicked, Activate(tournament.gameObject, false));
		// The restart confirmation is nested inside the tournament popup and starts hidden. Yes
		// calls TournamentResetButton and No calls TournamentResetCancelButton.
		tournament.closePopUp = Make("RestartConfirm", tournament.transform);
		Label("Question", tournament.closePopUp.transform, "RESTART THE TOURNAMENT?");
		MenuButton("RestartYes", tournament.closePopUp.transform, tournament.TournamentResetButton);
		MenuButton("RestartNo", tournament.closePopUp.transform, tournament.TournamentResetCancelButton);
		tournament.closePopUp.SetActive(false);
		tournament.gameObject.SetActive(false);

		// This must come after main's "Title" child exists, because Settings ends with a lookup of
		// that child.
		Settings(settings, main);
		CharacterShop(shop, main);
	}

	/// <summary>A menu character with its idle animations, which pick the next idle at random.</summary>
	static GameObject MenuCharacter(string name, Transform parent)
	{
		// The Animator is added with the object, so the GetComponent call below finds it.
		GameObject character = Make(name, parent, typeof(Animator));
		Label("Name", character.transform, name.ToUpper());
		PlayerIntroVideoRandom idle = character.AddComponent<PlayerIntroVideoRandom>();
		idle.playerAnimator = character.GetComponent<Animator>();
		// Each of the states ideal1 to ideal3 gets a PlayerRandomAnimation event with the values 4
		// and the state's own index, for example 4 and 2 on ideal2. Playback starts on ideal1.
		for (int i = 1; i <= 3; i++) idle.playerAnimator.AddEvent("ideal" + i, "PlayerRandomAnimation", 4, i);
		idle.playerAnimator.Play("ideal1");
		return character;
	}

	/// <summary>
	/// Builds one level's description panel under level selection and gives out the same object as
	/// both description and animate. The returned Text is the empty "Best" label, which becomes the
	/// level's highscore text.
	/// </summary>
	static Text LevelPanel(LevelSelectionUIManager levels, string name, string title, out GameObject description, out GameObject animate)
	{
		description = Make(name + "Description", levels.transform, typeof(Animator));
		animate = description;
		Label("Name", description.transform, title);
		Label("BestLabel", description.transform, "BEST");
		return Label("Best", description.transform);
	}

	/// <summary>
	/// Each option has an on label and an off label; the buttons call the manager's handlers and do
	/// not toggle the labels themselves.
	/// </summary>
	static void Settings(SettingsUIManager settings, GameObject main)
	{
		Transform s = settings.transform;
		settings.mainMenu = main;
		settings.SettingsPanel = Make("SettingsPanel", s);
		Transform panel = settings.SettingsPanel.transform;
		settings.musicOnImage = Label("MusicOn", panel, "MUSIC ON").gameObject;
		settings.musicOffImage = Label("MusicOff", panel, "MUSIC OFF").gameObject;
		settings.sfxOnImage = Label("SoundOn", panel, "SOUND ON").gameObject;
		settings.sfxOffImage = Label("SoundOff", panel, "SOUND OFF").gameObject;
		settings.tutorialOnImage = Label("TutorialOn", panel, "TUTORIAL ON").gameObject;
		settings.tutorialOffImage = Label("TutorialOff", panel, "TUTORIAL OFF").gameObject;
		// Music and sound start with only their "on" label visible.
		settings.musicOffImage.SetActive(false);
		settings.sfxOffImage.SetActive(false);
		MenuButton("MusicButton", panel, settings.MusicButtonClicked);
		MenuButton("SoundButton", panel, settings.VolumeButtonClicked);
		MenuButton("TutorialButton", panel, settings.TutorialButtonClicked);
		MenuButton("TermsButton", panel, settings.TermsNConditionsOpen);
		MenuButton("InfoButton", panel, settings.InfoOpen);
		MenuButton("MusicSelectionButton", panel, settings.MusicSelectionPopUpEnable);
		settings.facebookText = Label("Label", MenuButton("FacebookButton", panel, settings.LoginNLogout).transform, "LOG IN");
		MenuButton("ResetDataButton", panel, settings.RestData);
		settings.backButton = MenuButton("SettingsBack", s, settings.BackButtonClicked).gameObject;
		MenuButton("SettingsClose", s, settings.CloseButtonClicked);
		settings.TNCPanel = Make("TermsPanel", s);
		settings.TNCContents = Make("TermsContents", settings.TNCPanel.transform);
		// TNCContent and TNCContents are the same object.
		settings.TNCContent = settings.TNCContents;
		Label("Text", settings.TNCContents.transform, "TERMS AND CONDITIONS");
		settings.infoPanel = Make("InfoPanel", s);
		settings.infoContents = Make("InfoContents", settings.infoPanel.transform);
		Label("Text", settings.infoContents.transform, "INFO");
		// arrowImage holds the TermsClose button object, which calls TermsNConditionsClose.
		settings.arrowImage = MenuButton("TermsClose", s, settings.TermsNConditionsClose).gameObject;
		settings.TNCPanel.SetActive(false);
		settings.infoPanel.SetActive(false);
		settings.musicSelectionPopUp = Make("MusicSelection", s);
		// The five labels are collected in order, so tracks[0] is MUSIC 1 and becomes
		// musicOneText.
		Text[] tracks = new Text[5];
		for (int i = 1; i <= 5; i++)
		{
			// Each button captures its own track number, 1 to 5, then calls ChangeMusicType and
			// SelectMusic in that order. SoundManeger.Instance is read when the button is clicked,
			// not while the scene is built.
			int track = i;
			tracks[i - 1] = Label("Label", MenuButton("Music" + i, settings.musicSelectionPopUp.transform, () => settings.ChangeMusicType(track), () => SoundManeger.Instance.SelectMusic()).transform, "MUSIC " + i);
		}
		settings.musicOneText = tracks[0]; settings.musicTwoText = tracks[1]; settings.musicThreeText = tracks[2];
		settings.musicFourText = tracks[3]; settings.musicFiveText = tracks[4];
		MenuButton("MusicSelectionClose", settings.musicSelectionPopUp.transform, settings.MusicSelectionPopUpDisable);
		settings.popUp = Make("MessagePopUp", s);
		settings.errorText = Label("Message", settings.popUp.transform);
		settings.popUp.SetActive(false);
		settings.waiting_BG = Make("Waiting", s);
		settings.waiting_BG.SetActive(false);
		// Transform.Find returns null when there is no "Title" child, and reading .gameObject from
		// it would then throw, so this depends on the title made in MainMenuScene.
		settings.gameObject.AddComponent<TittleToggler>().DeactivateObjects = new List<GameObject> { main.transform.Find("Title").gameObject };
	}

	/// <summary>The character shop, a screen over the menu as the store is: the menu shows again (and reads
	/// its caps) when the shop closes or its caps link's store goes back.</summary>
	static void CharacterShop(CharacterSelection shop, GameObject main)
	{
		Transform t = shop.transform;
		// Labels are created empty; the shop fills in the caps, name and cost itself.
		shop.coins = Label("Caps", t);
		shop.playerName = Label("Name", t);
		shop.playerCost = Label("Cost", t);
		shop.buyText = Label("Label", MenuButton("BuyCharacter", t, shop.BuyCharacterSelection).transform, "BUY");
		for (int i = 1; i <= 5; i++)
		{
			int index = i;
			// The five character buttons pass indices 1 to 5, each captured through its own copy.
			MenuButton("Character" + i, t, () => shop.CharacterSelecting(index));
		}
		MenuButton("CharacterShopClose", t, Activate(shop.gameObject, false), Activate(main, true));
		shop.buyButtonPopUp = Make("NotEnoughCaps", t);
		Label("Message", shop.buyButtonPopUp.transform, "NOT ENOUGH CAPS");
		MenuButton("NotEnoughCapsClose", shop.buyButtonPopUp.transform, shop.ClosePopUp);
		// GetCaps closes the popup, calls LinkToStore and hides the shop. It does not reactivate
		// main, unlike CharacterShopClose.
		MenuButton("GetCaps", shop.buyButtonPopUp.transform, shop.ClosePopUp, shop.LinkToStore, Activate(shop.gameObject, false));
		shop.buyButtonPopUp.SetActive(false);
		shop.gameObject.SetActive(false);
	}

	/// <summary>The store screen, in the menu and in the level scenes; a run's (no menu) has the continue button.</summary>
	static StoreUIManager Store(Transform parent, GameObject mainMenuScreen, MainMenuUIManager menu)
	{
		// The store is built under the given parent and reports back to mainMenuScreen.
		StoreUIManager store = Make("Store", parent).AddComponent<StoreUIManager>();
		Transform s = store.transform;
		store.mainMenuScreen = mainMenuScreen;
		store.playerCoinsText = Label("Caps", s);
		store.playerGemsText = Label("Gems", s);
		store.upgradeContent = Make("Upgrades", s);
		store.coinsContent = Make("CapsAndGems", s);
		// The tabs use Button rather than MenuButton, so they play no click sound. Each tab's
		// toggler listener is added after its tab handler.
		store.upgradesBtnTglr = Button("UpgradesTab", s, store.UpdatesTabPressed).gameObject.AddComponent<BtnBGToggler>();
		store.upgradesBtnTglr.GetComponent<Button>().onClick.AddListener(store.upgradesBtnTglr.OnClickOnthis);
		BtnBGToggler capsTab = Button("CapsTab", s, store.CoinsTabPressed).gameObject.AddComponent<BtnBGToggler>();
		store.buttonToggler = capsTab.gameObject;
		capsTab.GetComponent<Button>().onClick.AddListener(capsTab.OnClickOnthis);
		// The tab images are cross-linked: each tab's thisBtnImage is its own new Image and its
		// otherBtnImage is the other tab's Image.
		store.upgradesBtnTglr.thisBtnImage = capsTab.otherBtnImage = store.upgradesBtnTglr.gameObject.AddComponent<Image>();
		capsTab.thisBtnImage = store.upgradesBtnTglr.otherBtnImage = capsTab.gameObject.AddComponent<Image>();

		// one row per upgrade: level bar, value, next cost and buy button (BuyButtonPressed ids)
		Transform up = store.upgradeContent.transform;
		// The ids passed to BuyButtonPressed are 3, 4, 5, 6, 7, 8 and 10. Some row names differ
		// from the fields they fill; for example, "Sprite" fills the fireball fields.
		store.ultraSlider = Upgrade(store, up, "Ultra", 3, out store.ultraValueText, out store.ultraBuyText, out store.ultraButton);
		store.powershotDamageSlider = Upgrade(store, up, "BonusScore", 4, out store.powershotDamageValueText, out store.powershotDamageBuyText, out store.powershotDamageButton);
		store.fireballSlider = Upgrade(store, up, "Sprite", 5, out store.fireballValueText, out store.fireballBuyText, out store.fireballButton);
		store.bazookaSlider = Upgrade(store, up, "Tequila", 6, out store.bazookaValueText, out store.bazookaBuyText, out store.bazookaButton);
		store.invisiblitySlider = Upgrade(store, up, "Shield", 7, out store.invisibilityValueText, out store.invisibleBuyText, out store.invisibilityButton);
		store.magnetSlider = Upgrade(store, up, "Magnet", 8, out store.magnetValueText, out store.magnetBuyText, out store.magnetButton);
		store.coinDoublerSlider = Upgrade(store, up, "CapsDoubler", 10, out store.coinsValueText, out store.coinDoublerBuyText, out store.coinDoublerButton);

		// caps for gems (1-4), gem packs (5-9), free caps (PurchaseCoin 1-5)
		Transform caps = store.coinsContent.transform;
		// A pack's id is its position plus one, so MugOfCaps passes 1, Gems10 passes 5 and Gems500
		// passes 9.
		string[] packs = { "MugOfCaps", "CaseOfCaps", "DuffleOfCaps", "BarrelOfCaps", "Gems10", "Gems30", "Gems100", "Gems250", "Gems500" };
		for (int i = 0; i < packs.Length; i++)
		{
			int id = i + 1;
			// id is declared inside the loop body, so each lambda captures its own value.
			MenuButton("Buy" + packs[i], caps, () => store.PurchaseBuyButtonPressed(id));
		}
		for (int i = 1; i <= 5; i++)
		{
			int index = i;
			MenuButton("FreeCaps" + i, caps, () => store.PurchaseCoin(index));
		}
		MenuButton("TestPurchase", caps, store.TestPurchase);
		MenuButton("CapsNext", caps, store.CoinsNextButtonPressed);
		MenuButton("CapsPrevious", caps, store.CoinsPreviousButtonPressed);
		store.coinPairTwo = Make("CapsPairTwo", caps, typeof(Animator));
		store.coinPairThree = Make("CapsPairThree", caps, typeof(Animator));
		// These two button objects are kept for the billing object built below.
		GameObject restore = MenuButton("Restore", caps, store.Restore).gameObject;
		GameObject removeAds = MenuButton("RemoveAds", caps, store.RemoveAds).gameObject;

		store.coinsLowPopUp = Make("CapsLow", s);
		// The text field named for gems holds this "NOT ENOUGH CAPS" message.
		store.notEnoughGemsText = Label("Message", store.coinsLowPopUp.transform, "NOT ENOUGH CAPS");
		MenuButton("CapsLowClose", store.coinsLowPopUp.transform, store.CoinLowPopUpClose);
		store.purchaseSuccessPopUp = Make("PurchaseSuccess", s);
		Label("Message", store.purchaseSuccessPopUp.transform, "PURCHASE SUCCESSFUL");
		MenuButton("PurchaseSuccessOk", store.purchaseSuccessPopUp.transform, store.PurchasePopUpClose);
		store.coinsAddingPopUp = Make("CapsAdded", s);
		Label("Message", store.coinsAddingPopUp.transform, "CAPS ADDED");
		MenuButton("CapsAddedOk", store.coinsAddingPopUp.transform, store.CoinsAddingOKButton);
		store.storeAchievementPanel = Make("AllUpgradesMaxed", s);
		Label("Message", store.storeAchievementPanel.transform, "ALL POWER-UPS UPGRADED!");
		foreach (GameObject popUp in new[] { store.purchaseSuccessPopUp, store.coinsAddingPopUp, store.storeAchievementPanel }) popUp.SetActive(false);
		MenuButton("StoreBack", s, store.BackButtonClicked);
		// Only a store built without a menu gets a continue button, which calls ContinueGame.
		if (menu == null) MenuButton("StoreContinue", s, store.ContinueGame);
		// The store is hidden once all of its rows, popups and buttons are wired.
		store.gameObject.SetActive(false);

		// the billing front, which answers over the store
		OpenIABTest billing = Make("OpenIAB", parent).AddComponent<OpenIABTest>();
		// checknet receives the menu manager, which is null when Store is called without a menu.
		billing.checknet = menu;
		billing.restoreButton = restore;
		billing.removeAdButton = removeAds;
		billing.waiting_BG = Make("Waiting", billing.transform);
		billing.popUp = Make("PurchaseMessage", billing.transform);
		billing.errorText = Label("Message", billing.popUp.transform);
		billing.waiting_BG.SetActive(false);
		billing.popUp.SetActive(false);
		return store;
	}

	/// <summary>
	/// Builds one upgrade row: a level bar capped at 100, an empty value label, and a buy button
	/// with its cost label inside it. id is a parameter, so each call's lambda already captures its
	/// own value.
	/// </summary>
	static Slider Upgrade(StoreUIManager store, Transform parent, string name, int id, out Text value, out Text cost, out GameObject buy)
	{
		Transform row = Make(name, parent).transform;
		Slider bar = Add<Slider>("Level", row);
		bar.maxValue = 100;
		value = Label("Value", row);
		buy = MenuButton("Buy" + name, row, () => store.BuyButtonPressed(id)).gameObject;
		cost = Label("Cost", buy.transform);
		return bar;
	}
}
