/*
 * Runs the in-game HUD and its side tasks. On each enable it resets panels, counts sessions toward
 * a rating prompt, starts the tutorial when the stored status is 1, and tracks a daily-play streak
 * that can award achievements and raise the score multiplier. Player data lives in the Singleton's
 * playerDetailsDict, which holds its values as strings: they are parsed with int.Parse, changed,
 * and saved back as JSON through DatabaseManager.SaveData. Each frame it drains the bike bar and
 * moves the shown coin count toward PlayerManager's. Tutorial hints run as a chain of coroutines
 * started by name, each one gated by Singleton flags and by the player being alive.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System;

public class GameplayUIManager : MonoBehaviour
{
	/// <summary>
	/// Fetched when the component is constructed; the code reads player data both through this
	/// reference and through Singleton.Instance.
	/// </summary>
	Singleton gameManager = Singleton.GetInstance ();
	public GameObject mainmenuLoad;
	public GameObject gameplayLoad;
	/// <summary>
	/// Set in Awake. Unity runs Awake before OnEnable on the same object, so OnEnable can already
	/// reach fields through Instance.
	/// </summary>
	public static GameplayUIManager Instance;
	public Slider powerBar;
	/// <summary>
	/// Subtracted from powerBar once per frame in Update while the bike bar is active and the game
	/// is not paused. The amount is not scaled by Time.deltaTime, so the frame rate sets how fast
	/// the bar empties.
	/// </summary>
	public float bikeDuration;
	public GameObject GemsSaveLifeUI;
	public GameObject hideUIImage;
	public GameObject pauseUI;
	public GameObject playerLoseScreen;
	public bool startCount;
	public GameObject powerBarImage;
	public GameObject powerUPBar;
	public GameObject pauseBtn;
	public Text scoreText, DistaceText, MultiplierText, coinsText, gemsText, gemsPopupText,
			achievementText;
	[HideInInspector]
	public int _coinCount, _coinCountRCSS, coins;
	[HideInInspector]
	public float _playerHealthBar, _thiefHealthBar, _verticalBikeBar;
	[HideInInspector]
	public bool isPauseAllTheUIProcess;
	public bool isReloadSoundShouldPlay;

	/// <summary>
	/// Set by activeButton. The first true flag wins, checked in the order bazooka, fireball,
	/// magnum, power shot.
	/// </summary>
	private ShootTypes currentType;

	public string powers;
	[HideInInspector]
	public string playerSexSelection = "Female";
	/// <summary>
	/// ContinueResume shows these one at a time for a second of real time each; StartCountDown only
	/// activates the first.
	/// </summary>
	public GameObject[] CountdownNos;
	public bool isRCSSMode;

	enum ShootTypes
	{
		/// <summary>
		/// Only the first member is numbered explicitly, so the rest take 1 to 4 in the order
		/// listed.
		/// </summary>
		kMagnum = 0,
		kBazooka,
		kPowerShot,
		kFireBall,
		kNone
	}

	public GameObject storeScreen;
	public GameObject capsLowPopUp;
	public int maximumLevels;
	public int ultraLevel;
	public int linkToStore;
	public GameObject achievementPanel;
	/// <summary>
	/// A stored 0 means the app is being opened for the first time. OnEnable then stores 2 and
	/// seeds OldDate.
	/// </summary>
	int checkInstalledAppForFirstTime;
	DateTime currentDate;
	DateTime oldDate;
	/// <summary>
	/// The consecutive-day streak, loaded from DailyAchievementCheck.DayCount and written back at
	/// the end of OnEnable. CallAchievementAnimation reads it four seconds later to choose its
	/// message.
	/// </summary>
	int dayCount;
	int maxDays;
	/// <summary>
	/// Award flags parsed from the Achievements dictionary: 0 means not yet awarded, and awarding
	/// stores 1, so each award pays out once.
	/// </summary>
	int fiveDays;
	int tenDays;
	int fifteenDays;

	void Awake ()
	{
		Instance = this;
	}

	/// <summary>
	/// Runs each time the HUD object is enabled, not only once, so the rate-us counter, the
	/// first-open check and the streak check repeat on every enable.
	/// </summary>
	void OnEnable ()
	{
		Instance.powerUpFillImage.fillAmount = 0.0f;

		// Shadows reach 300 units in the MainMenu scene and only 15 in any other scene.
		if (Application.loadedLevelName == "MainMenu") {
			QualitySettings.shadowDistance = 300f;
		} else {
			QualitySettings.shadowDistance = 15f;
		}

		// RateUsStatus stays 0 until the prompt is declined or accepted. Both CloseRateUsPopUp and
		// OnClickRateUsClicked set it to 1, which stops the counting here.
		rateUsStatusValue = int.Parse (gameManager.playerDetailsDict ["RateUsStatus"].ToString ());
		if (rateUsStatusValue == 0) {
			IDictionary rateUsCheckIDictionary = (IDictionary)gameManager.playerDetailsDict ["RateUsCheck"];
			rateUsCount = int.Parse (rateUsCheckIDictionary ["RateUsCount"].ToString ());
			rateUsCount++;
			// While the status is 0, every tenth enable shows the prompt, freezes time and
			// restarts the count. Example: a stored 9 becomes 10, the popup opens, and 0 is
			// written back.
			if (rateUsCount == 10) {
				rateUsPopUp.SetActive (true);
				Time.timeScale = 0;
				rateUsCount = 0;
			}
			// This only writes into the nested dictionary; it reaches storage through the save at
			// the end of OnEnable.
			rateUsCheckIDictionary ["RateUsCount"] = rateUsCount.ToString ();
		}
		playerLoseScreen.SetActive (false);
		Singleton.Instance.gameplayScreenToLoseScreen = true;
		Instance.storeScreen.SetActive (false);
		gameplayLoad.SetActive (false);
		mainmenuLoad.SetActive (false);

		// TutorialStatus 1 means the tutorial still has to be played. TutorialEnd stores 0 once
		// the last hint shows.
		tutorialStatus = int.Parse (Singleton.Instance.playerDetailsDict ["TutorialStatus"].ToString ());
		Singleton.Instance.tutorialStatusValue = tutorialStatus;

		// All the step flags are raised so that each hint in the chain can show once; each step
		// lowers its own flag when it shows.
		if (tutorialStatus == 1) {
			Debug.Log ("Play");
			tutorialAsset.SetActive (true);
			Singleton.Instance.isTutorialLeftNRight = true;
			Singleton.Instance.isTutorialUp = true;
			Singleton.Instance.isTutorialDown = true;
			Singleton.Instance.isTutorialBike = true;
			Singleton.Instance.isTutorialGoodPowerUp = true;
			Singleton.Instance.isTutorialBadPowerUp = true;
			Singleton.Instance.isTutorialBadPowerUpTequila = true;
			Singleton.Instance.isTutorialBikeWheeli = true;
			Singleton.Instance.isTutorialCap = true;
			Singleton.Instance.isTutorialGameStart = true;
		} else {
			Debug.Log ("Don't Play");
			tutorialAsset.SetActive (false);
		}


		// Starting from PlayerManager's total means Update has nothing to catch up on when the HUD
		// is enabled. Without a PlayerManager, coins keeps its previous value.
		if (PlayerManager.Instance != null) {
			coins = PlayerManager.Instance.coinCount;
		}
		StartCoroutine ("CloseTouchAviodImage");

		// On the first enable, OldDate is seeded with the current time and saved, so the streak
		// gap computed below is zero days.
		checkInstalledAppForFirstTime = int.Parse (gameManager.playerDetailsDict ["OpenedAppForFirstTime"].ToString ());
		if (checkInstalledAppForFirstTime == 0) {
			checkInstalledAppForFirstTime = 2;
			gameManager.playerDetailsDict ["OpenedAppForFirstTime"] = checkInstalledAppForFirstTime.ToString ();
			gameManager.playerDetailsDict ["OldDate"] = DateTime.Now.ToString ();
			DatabaseManager.Instance.SaveData (DatabaseManager.Instance.playerDetailsKey, Json.Serialize (gameManager.playerDetailsDict));
		}

		currentDate = DateTime.Now;
		string systemTimeToString = ((string)gameManager.playerDetailsDict ["OldDate"]);

		DateTime oldDate = DateTime.Parse (systemTimeToString);
		// Only calendar dates are compared. Example: playing at 23:59 and again at 00:01 counts as
		// one day apart.
		TimeSpan timeSpanDifference = currentDate.Date - oldDate.Date;
		IDictionary achievementCheck = (IDictionary)gameManager.playerDetailsDict ["DailyAchievementCheck"];
		dayCount = int.Parse (achievementCheck ["DayCount"].ToString ());
		// Streak tracking runs only while the Singleton's fifteenDaysCompleted is true, and
		// reaching day 15 clears it. A gap of zero days leaves both dayCount and OldDate as they
		// were.
		if (Singleton.Instance.fifteenDaysCompleted) {
			// The gap is measured in calendar days from OldDate, which each counted day moves on:
			// a session on the next day extends the streak, a later one resets dayCount to 0.
			if (timeSpanDifference.Days == 1) {
				
				dayCount++;
				gameManager.playerDetailsDict ["OldDate"] = currentDate.ToString ();
				Debug.Log ("dayCount " + dayCount);
				// Days 5, 10 and 15 each check their own stored flag, so a streak that breaks and
				// builds again does not pay out twice. The popup starts here but appears four
				// seconds later.
				if (dayCount == 5) {
					IDictionary achievementIDictionary = (IDictionary)gameManager.playerDetailsDict ["Achievements"];
					fiveDays = int.Parse (achievementIDictionary ["FiveDays"].ToString ());
					if (fiveDays == 0) {
						StartCoroutine ("CallAchievementAnimation");
						fiveDays = 1;
						achievementIDictionary ["FiveDays"] = fiveDays.ToString ();
						int multiplierValue = int.Parse (gameManager.playerDetailsDict ["MultiplierValue"].ToString ());
						// The incremented multiplier is written back, so PlayerManager starts the run
						// with it and the save below keeps it.
						multiplierValue++;
						gameManager.playerDetailsDict ["MultiplierValue"] = multiplierValue.ToString ();
						Instance.MultiplierText.text = multiplierValue.ToString () + "X";
						DatabaseManager.Instance.SaveData (DatabaseManager.Instance.playerDetailsKey, Json.Serialize (gameManager.playerDetailsDict));
					}
				} else if (dayCount == 10) {
					IDictionary achievementIDictionary = (IDictionary)gameManager.playerDetailsDict ["Achievements"];
					tenDays = int.Parse (achievementIDictionary ["TenDays"].ToString ());
					if (tenDays == 0) {
						StartCoroutine ("CallAchievementAnimation");
						tenDays = 1;
						achievementIDictionary ["TenDays"] = tenDays.ToString ();
						int multiplierValue = int.Parse (gameManager.playerDetailsDict ["MultiplierValue"].ToString ());
						multiplierValue++;
						gameManager.playerDetailsDict ["MultiplierValue"] = multiplierValue.ToString ();
						Instance.MultiplierText.text = multiplierValue.ToString () + "X";
						DatabaseManager.Instance.SaveData (DatabaseManager.Instance.playerDetailsKey, Json.Serialize (gameManager.playerDetailsDict));
					}
				} else if (dayCount == 15) {
					IDictionary achievementIDictionary = (IDictionary)gameManager.playerDetailsDict ["Achievements"];
					fifteenDays = int.Parse (achievementIDictionary ["FifteenDays"].ToString ());
					if (fifteenDays == 0) {
						StartCoroutine ("CallAchievementAnimation");
						fifteenDays = 1;
						achievementIDictionary ["FifteenDays"] = fifteenDays.ToString ();
						int multiplierValue = int.Parse (gameManager.playerDetailsDict ["MultiplierValue"].ToString ());
						multiplierValue++;
						gameManager.playerDetailsDict ["MultiplierValue"] = multiplierValue.ToString ();
						Instance.MultiplierText.text = multiplierValue.ToString () + "X";
						DatabaseManager.Instance.SaveData (DatabaseManager.Instance.playerDetailsKey, Json.Serialize (gameManager.playerDetailsDict));

					}
					Singleton.Instance.fifteenDaysCompleted = false;
				}
			} else if (timeSpanDifference.Days > 1) {
				dayCount = 0;
				gameManager.playerDetailsDict ["OldDate"] = currentDate.ToString ();
			}
		}
		// Written and saved on each enable, including a same-day enable that leaves the count
		// unchanged.
		achievementCheck ["DayCount"] = dayCount.ToString ();
		DatabaseManager.Instance.SaveData (DatabaseManager.Instance.playerDetailsKey, Json.Serialize (gameManager.playerDetailsDict));
		// A countdown requested by the main menu runs once; clearing the request keeps the next
		// enable from repeating it.
		if (MainMenuUIManager.Instance.ShouldCountDown) {
			StartCountDown ();
			MainMenuUIManager.Instance.ShouldCountDown = false;
		}
	}

	/// <summary>
	/// Waits four seconds of scaled time, so it stalls while timeScale is 0, for example under the
	/// rate-us prompt. It then picks the message from dayCount; if dayCount is not 5, 10 or 15 by
	/// then, nothing shows. Each milestone reports to SocialAll with its own id and title.
	/// </summary>
	IEnumerator CallAchievementAnimation ()
	{ 
		yield return new WaitForSeconds (4.0f);
		if (dayCount == 5) {
			PlayAnimateForAchievementPanel ();
			achievementText.text = "Dedicated !! Played game for 5 days continuously";
			SocialAll.Instance.CallAchievement(11, "Dedicated");               
		} else if (dayCount == 10) {
			PlayAnimateForAchievementPanel ();
			achievementText.text = "Drunken Night !! Played game for 10 days continuously";
			SocialAll.Instance.CallAchievement (12, "Drunken Night");
		} else if (dayCount == 15) {
			PlayAnimateForAchievementPanel ();
			achievementText.text = "Pro Boozer !! Played game for 15 days continuously";
			Singleton.Instance.fifteenDaysCompleted = false;
			SocialAll.Instance.CallAchievement (13, "Pro Boozer");
		}
	}

	/// <summary>
	/// Can be triggered from the component's context menu in the editor to preview the icon
	/// animation.
	/// </summary>
	[ContextMenu ("Do Something")]
	void DoSomething ()
	{
		DoAnimationForGamePlayScreen ();
		Debug.Log ("Perform operation");
	}

	IEnumerator CloseTouchAviodImage ()
	{ 
		yield return new WaitForSeconds (3.0f);
	}

	/// <summary>
	/// Start runs after the first OnEnable, so tutorialStatus already holds the stored value here.
	/// Invoke schedules the first hint 4.5 seconds of scaled time later.
	/// </summary>
	void Start ()
	{
		if (tutorialStatus == 1) {
			Invoke ("TutorialLeftNRightArrowCall", 4.5f);
		}
	}

	public void DoAnimationForGamePlayScreen ()
	{
		// The Animator is enabled before Play so the clip can run even if the component was
		// switched off.
		GetComponent<Animator> ().enabled = true;
		GetComponent<Animator> ().Play ("Anim_Gameplay_Screen_Icons");
	}

	// Update is called once per frame
	public void Update ()
	{
		// The drain stops once the bar reaches 4 or less, not 0; it then clamps the bar to 0 and
		// tells PlayerManager it is empty. Example: with bikeDuration 0.5 and a value of 4.3, one
		// frame leaves 3.8, which trips the check.
		if (_verticalBikeBar != 0 && !PlayerManager.Instance.pause) {
			powerBar.value -= bikeDuration;
			if (powerBar.value <= 4) {
				_verticalBikeBar = 0;
				powerBar.value = 0;
				PlayerManager.Instance.isBikeVerticalBarZero = true;
			}
		}
		// While the game is paused, neither the count nor its text changes.
		if (!PlayerManager.Instance.pause) {
			_coinCount = PlayerManager.Instance.coinCount;
			if (coins < _coinCount) {
				coins ++;
			}
			coinsText.text = coins.ToString ();
		}
	}

	/// <summary>
	/// Looks up the Duration stored for the player's current Ultra level and converts each of the
	/// six known durations to a fixed value; any other duration returns 0. As side effects it
	/// updates maximumLevels, ultraLevel and the Singleton's ultraDurationValue.
	/// </summary>
	public float GetUltraDuration (float duration)
	{
		IDictionary ultra = (IDictionary)gameManager.powerupDetailsDict ["Ultra"];
		// The number of entries in the Ultra powerup data is taken as its level count.
		maximumLevels = ultra.Count;
		IDictionary upgrade = (IDictionary)gameManager.playerDetailsDict ["Upgrades"];
		ultraLevel = int.Parse (upgrade ["Ultra"].ToString ());

		if (maximumLevels != ultraLevel) {
			gameManager.ultraDurationValue = GetLevelValueForPowerup ("Ultra", ultraLevel, "Duration", maximumLevels);
		} else {
			gameManager.ultraDurationValue = GetLevelValueForPowerup ("Ultra", ultraLevel, "Duration", maximumLevels);
		}
		duration = gameManager.ultraDurationValue;

		// These exact float comparisons match because the durations come from int.Parse, and whole
		// numbers of this size convert to float with no rounding.
		if (duration == 5.0f) {
			duration = 0.332f;
			return duration;
		}
		if (duration == 8.0f) {
			duration = 0.2075f;
			return duration;
		}
		if (duration == 11.0f) {
			duration = 0.1509f;
			return duration;
		}
		if (duration == 14.0f) {
			duration = 0.1185f;
			return duration;
		}
		if (duration == 17.0f) {
			duration = 0.0976f;
			return duration;
		}
		if (duration == 20.0f) {
			duration = 0.083f;
			return duration;
		}
		return 0.0f;
	}

	//GETTING A LEVEL VALUE OF DIFFERENT POWERUPS
	public int GetLevelValueForPowerup (string powerupName, int levelNumber, string keyString, int maxLevelNum)
	{
		// Levels above maxLevelNum return 0 without reading the data. Otherwise the value comes
		// from powerup["Level" + levelNumber][keyString] and must be stored as a string, since it
		// is cast before parsing. Example: ("Ultra", 3, "Duration", 6) reads Ultra, then Level3,
		// then Duration.
		if (maxLevelNum < levelNumber) {
			return 0;
		}

		IDictionary powerup = (IDictionary)gameManager.powerupDetailsDict [powerupName];
		IDictionary level = (IDictionary)powerup ["Level" + levelNumber];
		return int.Parse ((string)level [keyString]);
	}

	/// <summary>
	/// Restores audio from the isSoundEnabled preference in two cases. At a time scale of exactly
	/// 0.09 it only restores audio; at a full stop it also shows the first countdown number and
	/// activates this object. Any other time scale leaves everything as it is.
	/// </summary>
	public void StartCountDown ()
	{
		if (Time.timeScale == 0.09f) {
			if (PlayerPrefs.GetString ("isSoundEnabled") == "true") {
				AudioListener.volume = 1.0f;
			} else {
				AudioListener.volume = 0.0f;
			}
			AudioListener.pause = false;
		}

		if (Time.timeScale == 0.0f) {
			CountdownNos [0].SetActive (true);
			Instance.isPauseAllTheUIProcess = true;
			if (PlayerPrefs.GetString ("isSoundEnabled") == "true") {
				AudioListener.volume = 1.0f;
			} else {
				AudioListener.volume = 0.0f;
			}
			AudioListener.pause = false;
			gameObject.SetActive (true);
		}

	}
	#region BUTTON_FUNCTIONS
	public void PauseButtonClicked ()
	{
		// Only a running time scale pauses, so pressing again while already stopped does nothing;
		// a slowed scale such as 0.09 still counts as running.
		if (Time.timeScale > 0.0f) {
			Time.timeScale = 0.0f;
			PlayerManager.Instance.Pause (true);
			pauseUI.SetActive (true);

		}
	}

	public void SettingsButtonClicked ()
	{
		pauseUI.SetActive (false);
	}

	public void QuitButtonClicked ()
	{
		pauseUI.SetActive (false);
	}

	public void CloseSettings ()
	{

	}

	public void HomeButton ()
	{
		PlayerManager.Instance.playerControllerObjRef.LoadHome ();
	}

	/// <summary>
	/// Each pass adds 0.3 six times at 0.05-second intervals, 1.8 in all, and then calls
	/// StopCoroutine with its own name.
	/// </summary>
	IEnumerator PowerBarSmoothIncrement ()
	{
		while (true) {
			yield return new WaitForSeconds (0.05f);
			powerBar.value += 0.3f;
			yield return new WaitForSeconds (0.05f);
			powerBar.value += 0.3f;
			yield return new WaitForSeconds (0.05f);
			powerBar.value += 0.3f;
			yield return new WaitForSeconds (0.05f);
			powerBar.value += 0.3f;
			yield return new WaitForSeconds (0.05f);
			powerBar.value += 0.3f;
			yield return new WaitForSeconds (0.05f);
			powerBar.value += 0.3f;
			yield return new WaitForSeconds (0.05f);
			StopCoroutine ("PowerBarSmoothIncrement");
		}
	}

	public void VerticalBarIncrease (float powerShotValue)
	{
		// The gain is scaled by PlayerManager's bikeBarIncrementValue; example: 2 × 1.5 adds 3.
		// The Slider clamps at maxValue, so a full bar only turns into a bike ride when the player
		// is grounded, alive and not already on the bike; otherwise the next call checks again.
		powerShotValue = powerShotValue * PlayerManager.Instance.bikeBarIncrementValue;
		powerBar.value += powerShotValue;
		if (powerBar.value >= powerBar.maxValue && PlayerControllerMove.Instance.characterController.isGrounded && !PlayerManager.Instance.isDead && !PlayerManager.Instance.isBikemode) {
			PlayerManager.Instance.playerControllerObjRef.ManToBike ();
		}
	}
	#endregion

	public void PowerShot (float powerShotValue, bool shouldZero)
	{

		// shouldZero empties the bar; otherwise the value is added. Because the Slider clamps at
		// maxValue, the exact equality check can be met, and a full bar selects the power-shot
		// type and empties again.
		if (shouldZero) {
			powerBar.value = 0;
		} else {
			powerBar.value += powerShotValue;
		}
		if (powerBar.value == powerBar.maxValue) {
			activeButton (false, false, false, true);
			powerBar.value = 0;
		}
	}

	public void PowerShotAnimationStop ()
	{

	}

	public void activeButton (bool _activeBazooka,
                              bool _activeFireBall,
                              bool _activeMagnum, bool _powerShot)
	{
		// Flags are checked in priority order; if all four are false, currentType keeps its
		// previous value.
		if (_activeBazooka) {
			currentType = ShootTypes.kBazooka;

		} else if (_activeFireBall) {
			currentType = ShootTypes.kFireBall;

		} else if (_activeMagnum) {
			currentType = ShootTypes.kMagnum;

		} else if (_powerShot) {
			currentType = ShootTypes.kPowerShot;

		}

	}

	#region TUTORIAL_FUNCTIONS
	[ContextMenu ("Achievement Panel")]
	public void PlayAnimateForAchievementPanel ()
	{
		// The panel hides itself again after five seconds of scaled time.
		achievementPanel.SetActive (true);
		StartCoroutine ("CloseAchievementPanel");
	}

	IEnumerator CloseAchievementPanel ()
	{
		yield return new WaitForSeconds (5.0f);
		achievementPanel.SetActive (false);
	}
	public GameObject tutorialImage, tutorialLeftImage, tutorialRightImage, tutorialUpImage, tutorialDownImage;
	public Text tutorialText;
	public GameObject tutorialAsset, tutorialBarricade, tutorialSlideBarricade;
	/// <summary>
	/// Defaults to 1 but is replaced in OnEnable by the stored value before Start reads it.
	/// </summary>
	int tutorialStatus = 1;

	/// <summary>
	/// First link of the tutorial chain. Each step shows its hint, lowers its own flag and starts
	/// the next coroutine by name; that coroutine waits, then checks its own flag and that the
	/// player is alive, and the chain stops at the first failed check. The waits after this step
	/// are 2.5, 3, 3, 6, 7, 11 and 10 seconds of scaled time.
	/// </summary>
	public void TutorialLeftNRightArrowCall ()
	{

		if (Singleton.Instance.isTutorialLeftNRight && !PlayerManager.Instance.isDead) {
			tutorialImage.SetActive (true);
			tutorialText.text = "Swipe to change lane";
			tutorialLeftImage.SetActive (true);
			tutorialRightImage.SetActive (true);
			Singleton.Instance.isTutorialLeftNRight = false;
			StartCoroutine ("TutorialUpArrowCall");
		}

	}

	IEnumerator TutorialUpArrowCall ()
	{ 
		// The caller has just lowered this flag, so the guard passes when this step is reached
		// through the chain.
		if (!Singleton.Instance.isTutorialLeftNRight) {
			yield return new WaitForSeconds (2.5f);

			if (Singleton.Instance.isTutorialUp && !PlayerManager.Instance.isDead) {
				tutorialImage.SetActive (true);
				tutorialText.text = "Swipe Up to jump";
				tutorialUpImage.SetActive (true);
				Singleton.Instance.isTutorialUp = false;
				StartCoroutine ("TutorialDownArrowCall");
			}
		}
	}

	IEnumerator TutorialDownArrowCall ()
	{ 
		if (!Singleton.Instance.isTutorialUp) {
			yield return new WaitForSeconds (3.0f);

			if (Singleton.Instance.isTutorialDown && !PlayerManager.Instance.isDead) {
				tutorialImage.SetActive (true);
				tutorialText.text = "Swipe Down to slide";
				tutorialDownImage.SetActive (true);
				Singleton.Instance.isTutorialDown = false;
				StartCoroutine ("TutorialGoodPowerUpCall");
			}
		}
	}

	IEnumerator TutorialGoodPowerUpCall ()
	{ 
		if (!Singleton.Instance.isTutorialDown) {
			yield return new WaitForSeconds (3.0f);

			if (Singleton.Instance.isTutorialGoodPowerUp && !PlayerManager.Instance.isDead) {
				// Cleared here; SlideDownTutorial sets it to 1 when the slide step is replayed.
				Singleton.Instance.tutorialDownSlideValue = 0;
				tutorialImage.SetActive (true);
				tutorialText.text = "A LITTLE HELP IS ALWAYS  <color=green>GOOD...</color>";
				Singleton.Instance.isTutorialGoodPowerUp = false;
				StartCoroutine ("TutorialBadPowerUpCall");
			}
		}
	}

	IEnumerator TutorialBadPowerUpCall ()
	{ 
		if (!Singleton.Instance.isTutorialGoodPowerUp) {
			yield return new WaitForSeconds (6.0f);

			if (Singleton.Instance.isTutorialBadPowerUp && !PlayerManager.Instance.isDead) {
				tutorialImage.SetActive (true);
				tutorialText.text = "SPIRIT SHOT <color=red>BLURS</color> YOUR WAY,\n BUT ALSO <color=green>DOUBLES</color> THE CAP COUNT!!";
				Singleton.Instance.isTutorialBadPowerUp = false;
				StartCoroutine ("TutorialBadPowerUpTequilaCall");
			}
		}
	}

	IEnumerator TutorialBadPowerUpTequilaCall ()
	{
		if (!Singleton.Instance.isTutorialBadPowerUp) {
			yield return new WaitForSeconds (7.0f);

			if (Singleton.Instance.isTutorialBadPowerUpTequila && !PlayerManager.Instance.isDead) {
				tutorialImage.SetActive (true);
				tutorialText.text = "TEQUILA SHOT <color=red>SPINS</color> YOU,\n BUT ALSO <color=green>DOUBLES</color> THE CAP COUNT!!";
				Singleton.Instance.isTutorialBadPowerUpTequila = false;
				StartCoroutine ("TutorialCapCollectCall");
			}
		}
	}

	IEnumerator TutorialCapCollectCall ()
	{ 
		if (!Singleton.Instance.isTutorialDown) {
			yield return new WaitForSeconds (11.0f);

			if (Singleton.Instance.isTutorialCap && !PlayerManager.Instance.isDead) {
				tutorialImage.SetActive (true);
				tutorialText.text = "COLLECT <color=yellow>CAPS</color> TO FILL THE GLASS,\n FIND OUT WHAT <color=green>SURPRISE</color> IT HOLDS!!";
				Singleton.Instance.isTutorialCap = false;
				StartCoroutine ("TutorialEnd");
			}
		}
	}

	IEnumerator TutorialEnd ()
	{ 
		if (!Singleton.Instance.isTutorialDown) {
			yield return new WaitForSeconds (10.0f);
			if (Singleton.Instance.isTutorialGameStart && !PlayerManager.Instance.isDead) {
				tutorialImage.SetActive (true);
				tutorialText.text = "BEWARE! THIS GAME IS NOT AS EASY AS YOU THINK IT WILL BE!";
				Singleton.Instance.isTutorialGameStart = false;
				// Only this final step stores status 0, so a player who dies earlier keeps status
				// 1 and sees the tutorial again on the next enable.
				tutorialStatus = 0;
				Singleton.Instance.tutorialStatusValue = tutorialStatus;
				UpdateTutorialStatus ();
			}
		}
	}

	public void BikeRideCall ()
	{

		// Does nothing until the cap step has lowered isTutorialCap. The wheelie coroutine starts
		// on each call after that, but its hint shows only while isTutorialBikeWheeli is still
		// true.
		if (!Singleton.Instance.isTutorialCap) {
			if (Singleton.Instance.isTutorialBike && !PlayerManager.Instance.isDead) {
				tutorialImage.SetActive (true);
				tutorialText.text = "ENJOY WHILE IT <color=red>LASTS!!</color>";
				Singleton.Instance.isTutorialBike = false;
			}
			StartCoroutine ("BikeWheeliCall");
		}
	}

	IEnumerator BikeWheeliCall ()
	{ 
		if (!Singleton.Instance.isTutorialBike) {
			yield return new WaitForSeconds (0.55f);

			if (Singleton.Instance.isTutorialBikeWheeli && !PlayerManager.Instance.isDead) {
				tutorialImage.SetActive (true);
				tutorialText.text = "SWIPE UP TO PERFORM A <color=green>WHEELIE!!</color>";
				Singleton.Instance.isTutorialBikeWheeli = false;
			}
		}
	}

	void UpdateTutorialStatus ()
	{
		// Stores the status as a string and saves the whole player dictionary.
		gameManager.playerDetailsDict ["TutorialStatus"] = tutorialStatus.ToString ();
		DatabaseManager.Instance.SaveData (DatabaseManager.Instance.playerDetailsKey, Json.Serialize (Singleton.Instance.playerDetailsDict));
	}

	public void CloseTutorialWindow ()
	{
		// Hides the hint image and all four arrows; the hint text itself is left as it is.
		tutorialImage.SetActive (false);
		tutorialLeftImage.SetActive (false);
		tutorialRightImage.SetActive (false);
		tutorialUpImage.SetActive (false);
		tutorialDownImage.SetActive (false);
	}
	#endregion
	public GameObject rateUsPopUp;
	[HideInInspector]
	public int rateUsCount, rateUsStatusValue;

	public void CloseRateUsPopUp ()
	{
		// Declining also sets RateUsStatus to 1, so OnEnable stops counting and the prompt is not
		// shown again. Time scale is restored from the freeze that OnEnable applied.
		Time.timeScale = 1.0f;
		rateUsPopUp.SetActive (false);
		rateUsStatusValue = 1;
		gameManager.playerDetailsDict ["RateUsStatus"] = rateUsStatusValue.ToString ();
		DatabaseManager.Instance.SaveData (DatabaseManager.Instance.playerDetailsKey, Json.Serialize (Singleton.Instance.playerDetailsDict));
		rateUsPopUp.SetActive (false);
	}

	public void RateUsClicked ()
	{
		// The helper is handed the callback name and this object. The popup closes, lifts the time
		// freeze it set, and the game pauses before the result arrives.
		StartCoroutine (BZSingletonClass.Instance.CallCheckInternetConnection ("OnClickRateUsClicked", gameObject));
		rateUsPopUp.SetActive (false);
		Time.timeScale = 1.0f;
		// Time scale was just set back to 1, so PauseButtonClicked's running check passes and the
		// pause menu opens.
		PauseButtonClicked ();
	}

	public void OnClickRateUsClicked ()
	{
		// This is the method whose name RateUsClicked passes to the connection check. It opens the
		// store page and marks the prompt as handled.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.partyrunner&hl=en");
		rateUsStatusValue = 1;
		gameManager.playerDetailsDict ["RateUsStatus"] = rateUsStatusValue.ToString ();
		DatabaseManager.Instance.SaveData (DatabaseManager.Instance.playerDetailsKey, Json.Serialize (Singleton.Instance.playerDetailsDict));
	}

	#region NoInternetConnection
	public void NoInternetConnection ()
	{
		// Shows the error popup and hides the fire objects; Delay undoes all of it two seconds
		// later.
		waiting_BG.SetActive (true);
		errorText.text = "NO INTERNET \nCONNECTION!!";
		popUp.SetActive (true);
		fire.SetActive (false);
		fireMove.SetActive (false);
		StartCoroutine ("Delay");
	}

	IEnumerator Delay ()
	{
		// Counts real time with realtimeSinceStartup instead of WaitForSeconds, so the popup still
		// closes when timeScale is 0, as it is while paused.
		float delayStartedRealTime = Time.realtimeSinceStartup;
		float resumeTimeRealTime = delayStartedRealTime + 2f;

		while (Time.realtimeSinceStartup < resumeTimeRealTime) {
			yield return null;
		}
		popUp.SetActive (false);
		waiting_BG.SetActive (false);
		fire.SetActive (true);
		fireMove.SetActive (true);
		errorText.text = string.Empty;
	}
	#endregion

	public void GameRestart ()
	{
		gameplayLoad.SetActive (true);
	}
	#region Continue Functions
	//ContinueTutorialStatus
	public void ContinueTutorialFromLastPos (int lastPos)
	{
		// lastPos 2 replays the jump step, 1 replays the slide step, and any other value does
		// nothing. StopAllCoroutines first cancels every coroutine on this component, pending
		// tutorial steps and timers alike.
		switch (lastPos) {
		case 2:
			StopAllCoroutines ();
			StartCoroutine ("SwipeUpTutorial");
			break;
		case 1:
			StopAllCoroutines ();
			StartCoroutine ("SlideDownTutorial");
			break;
		default:
			break;
		}
	}

	IEnumerator SwipeUpTutorial ()
	{
		// After 0.6 seconds of scaled time it resets the animator to Idle, shows the jump hint,
		// continues the chain from the slide step and moves the chosen character to z = 230.
		while (true) {
			yield return new WaitForSeconds (0.4f);
			PlayerControllerMove.Instance.animator.SetTrigger ("Idle");
			yield return new WaitForSeconds (0.2f);
			tutorialText.text = "Swipe Up to jump";
			tutorialUpImage.SetActive (true);
			Singleton.Instance.isTutorialUp = false;
			StartCoroutine ("TutorialDownArrowCall");
			tutorialImage.SetActive (true);
			Singleton.Instance.tutorialReviveNPlayValue = 1;
			Singleton.Instance.tutorialUpJumpValue = 1;
			if (Instance.playerSexSelection == "Boy") {
				PlayerManager.Instance.PlayerCharacter [0].transform.position = new Vector3 (0, 0.08f, 230.0f);
			} else {
				PlayerManager.Instance.PlayerCharacter [1].transform.position = new Vector3 (0, 0.08f, 230.0f);
			}
			StopCoroutine ("SwipeUpTutorial");
		}	
	}

	IEnumerator SlideDownTutorial ()
	{
		// After 0.5 seconds it shows the slide hint, continues the chain from the good-powerup
		// step and moves the chosen character to z = 420.
		while (true) {
			yield return new WaitForSeconds (0.4f);
			PlayerControllerMove.Instance.animator.SetTrigger ("Idle");
			yield return new WaitForSeconds (0.1f);
			tutorialImage.SetActive (true);
			tutorialText.text = "Swipe Down to slide";
			tutorialDownImage.SetActive (true);
			Singleton.Instance.isTutorialDown = false;
			StartCoroutine ("TutorialGoodPowerUpCall");
			Singleton.Instance.tutorialReviveNPlayValue = 1;
			Singleton.Instance.tutorialDownSlideValue = 1;
			if (Instance.playerSexSelection == "Boy") {
				PlayerManager.Instance.PlayerCharacter [0].transform.position = new Vector3 (0, 0, 420.0f);
			} else {
				PlayerManager.Instance.PlayerCharacter [1].transform.position = new Vector3 (0, 0, 420.0f);
			}

			StopCoroutine ("SlideDownTutorial");
		}
	}

	public void CallContinue ()
	{
		StartCoroutine ("ContinueResume");
	}

	public IEnumerator ContinueResume ()
	{ 
		// Each countdown number shows for a second of real time, as timeScale is still 0; then
		// time runs again and, after a short delay, the run resumes.
		for (int i = 0; i < CountdownNos.Length; i++) {
			CountdownNos [i].SetActive (true);
			float nextNumberTime = Time.realtimeSinceStartup + 1f;
			while (Time.realtimeSinceStartup < nextNumberTime) {
				yield return null;
			}
			CountdownNos [i].SetActive (false);
		}
		PlayerControllerMove.Instance.TimeScaleReset ();
		yield return new WaitForSeconds (0.3f);
		PlayerManager.Instance.Resume ();
	}
	#endregion
	#region PowerUp
	public GameObject powerUpPlacerSpawnPointA, powerUpPlacerSpawnPointB;
	/// <summary>
	/// Must be assigned in the inspector, because OnEnable clears its fill before doing anything
	/// else.
	/// </summary>
	public Image powerUpFillImage;
	public Text powerUpPercentText;
	public Sprite[] powerUpIcons;
	public Image powerUpIcon;
	#endregion
	/// <summary>
	/// Used by NoInternetConnection and Delay to show and clear the connection error.
	/// </summary>
	public GameObject waiting_BG;
	public Text errorText;
	public GameObject popUp, fire, fireMove; 
}
