/*
 * Runs the main menu. On enable it sets the shadow distance for the current scene, hides the
 * settings, leaderboard, loading and store screens, shows caps and gems from the shared player
 * dictionary, and starts a once-per-second refresh of the time left until the tournament ends. Its
 * static Instance is the hub other screens use. They set fromWhichScreen before enabling the
 * loading screen, the pause screen reads testFromWhichScreen before a restart, and the pause
 * screen calls LoadCheckPointClicked. Most button handlers open a sub-screen or a platform
 * leaderboard or achievement view and log a Google Analytics event.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using SocialPlatforms = UnityEngine.SocialPlatforms;
using System;
using UnityEngine.UI;
public class MainMenuUIManager : MonoBehaviour {

	public static MainMenuUIManager Instance;
	Singleton gameManager = Singleton.GetInstance ();
	public GameObject settings,leaderboardScreen,loadingScreen,storeScreen;
	public GameObject showNoInternetMessage;

	public GameObject wheelScroll;
	public GameObject playButton;
	public bool rightButtonPressed;

	/// <summary>
	/// The loading screen reads 1 here as the level screen's pick and 2 as the saved checkpoint's
	/// level; any other value loads LA.
	/// </summary>
	[HideInInspector]public int fromWhichScreen;
	/// <summary>
	/// The pause screen's restart reloads the level only when this is 1.
	/// </summary>
	[HideInInspector]public int testFromWhichScreen;
	
	[HideInInspector]public int fromLALevel;
	[HideInInspector]public int fromGCLevel;
	[HideInInspector]public int fromAZLevel;

	[HideInInspector]public int coinsSection;
	[HideInInspector]public bool ShouldCountDown;

	private DateTime startDate;
	private DateTime diffTime;
	public Text tournamentScoreText;
	public Text yourScoreText;
	public Text capsText;
	public Text gemsText;
	string countDown = string.Empty;
	private TimeSpan remainingTimeSpan;
	private TimeSpan timeSpan;
	double totalTournamentTime;

	public GameObject playButtons;
	public GameObject arrowButtons;
	public GameObject lNTButtons;
	public GameObject aviodTouchImage;
	public Canvas mainBG;
	public StoreUIManager storeUIManager;

	private int tutorialStatus = 1;
	
	void Awake()
	{
		Instance = this;
	}
	
	void OnEnable()
	{
		if(Application.loadedLevelName == "MainMenu")
		{
			// Shadows reach 300 units in the MainMenu scene and 15 in any other scene where this
			// menu is enabled.
			QualitySettings.shadowDistance = 300;
		}
		else
		{
			QualitySettings.shadowDistance = 15;
		}

		settings.SetActive(false);
		leaderboardScreen.SetActive(false);
		loadingScreen.SetActive(false);
		storeScreen.SetActive(false);
		//============================ Tournament ====================================
		currentDate = DateTime.Now;
		TimeSpan Duration = DateTime.Now.AddSeconds(60) - currentDate;

		// Positive while the tournament is running; UpdateTimer keeps ticking only while this
		// value is above zero.
		remainingTimeSpan = gameManager.tournamentEndTime - DateTime.Now;
		capsText.text=string.Empty;


		if(gameManager.playerDetailsDict != null)
		{
			capsText.text = (string)gameManager.playerDetailsDict["Coins"];
			gemsText.text = (string)gameManager.playerDetailsDict["GemsCollected"];
		}

		StartCoroutine (UpdateTimer ());
	}

	IEnumerator AnimateTournamentComponentsDelay ()
	{
		yield return new WaitForSeconds(0.41f);
	}


	DateTime currentDate ;
	void Start () 
	{
		// TutorialStatus is stored as text, so int.Parse throws a FormatException if it is not a
		// whole number.
		tutorialStatus = int.Parse((string)Singleton.Instance.playerDetailsDict["TutorialStatus"]);
		Singleton.Instance.tutorialStatusValue = tutorialStatus;
		yourScoreText.text = (string)gameManager.playerDetailsDict["HighScore"];
		capsText.text = (string)gameManager.playerDetailsDict["Coins"];
		gemsText.text = (string)gameManager.playerDetailsDict["GemsCollected"];
	}

	IEnumerator UpdateTimer () 
	{
		// Each run waits one second of scaled time, refreshes the remaining span and starts a
		// fresh copy of itself. The check uses the span from the previous tick, so one more
		// refresh happens after the end time has passed, which can leave a negative span.
		yield return new WaitForSeconds(1f);
		if(remainingTimeSpan.TotalSeconds>0){
			remainingTimeSpan = gameManager.tournamentEndTime - DateTime.Now;
			StartCoroutine(UpdateTimer());
			// With 1 day, 2 hours, 3 minutes and 4 seconds left, this gives "1 Days, 02:03:04";
			// hours, minutes and seconds are padded to two digits.
			countDown = string.Format("{0} Days, {1:00}:{2:00}:{3:00}", remainingTimeSpan.Days,
			                          remainingTimeSpan.Hours,
			                          remainingTimeSpan.Minutes,
			                          remainingTimeSpan.Seconds);
		}
	}

	void TimeTest()
	{
		float initialTimer = 24 * 60 * 60;
		initialTimer = initialTimer - Time.deltaTime;
		int timeInHours = Mathf.FloorToInt(initialTimer / (60 * 60));
		initialTimer = initialTimer %(60 * 60);
		int mins = Mathf.FloorToInt(initialTimer / (60));
		initialTimer = initialTimer % (60);
		int secs = Mathf.FloorToInt(initialTimer / (1));
		initialTimer = initialTimer % (1);
	}

	public void PlayButtonClicked()
	{
		// A value of 1 makes the loading screen load the level screen's selectedLevelName, so
		// LevelSelectionUIManager.Instance must already exist when the loading screen starts.
		Instance.fromWhichScreen = 1;
		Instance.testFromWhichScreen = 1;
		loadingScreen.SetActive(true);
		GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","Play",string.Empty, 1);
	}

	IEnumerator DoAnimateForTournamentScreen()
	{
		yield return new WaitForSeconds(0.20f);
		aviodTouchImage.SetActive(false);
	}

	public void StoreButtonClicked()
	{
		storeScreen.SetActive(true);
		GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","Store",string.Empty, 1);
	}

	public void LeaderBoardsButtonClicked()
	{
		print ("LeaderBoardsButtonClicked()");
		SocialAll.Instance.CallShowLeaderBoard ();
		GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","LeaderBoard","Native", 1);
	}

	public void AchievementButtonClicked()
	{
		print ("AchievementBoardsButtonClicked()");
		leaderboardScreen.SetActive(true);
		GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","Achievement","In Game",1);
	}
	public void AchievementGoogleClicked()
	{
		SocialAll.Instance.CallShowAchievement();
		GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","GoogleAchievement","Native",1);
	}


	public void SettingsButtonClicked()
	{
		settings.SetActive(true);
		GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","Settings",string.Empty, 1);
	}

	public void StoreScreenPopUp()
	{
	}

	public void LoadCheckPointClicked()
	{
		print("<<<<<<<< LOADING CHECKPOINT >>>>>>>>");
		// A garbage collection and an unload of unused assets run before the next scene is
		// requested, to free memory the current scene no longer references.
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		string levelName;
		// The literal text "null" marks that no level was saved, and the LA scene is loaded in
		// that case.
		if((string)gameManager.savedGameDetail["CurrentLevel"] == "null")
		{
			levelName = "Boozeguru_Game";
		}
		else
		{
			levelName = (string)gameManager.savedGameDetail["CurrentLevel"];
		}
		// The pause screen calls this while the game may be paused, and timeScale carries across
		// scene loads, so it is reset to 1 first.
		Time.timeScale = 1;

		Application.LoadLevel(levelName);
		gameManager.shouldRestoreGame = true;
	}

	public void TournamentStarted()
	{
		// The value is unboxed as bool, so the dictionary must hold a real boolean under this key
		// and not a string. The static flag ends as the opposite of the stored value.
		bool startTourny = (bool)Singleton.Instance.playerDetailsDict["TournamentStarted"];
		Debug.Log("TournamentStarted " + startTourny);
		TournamentPopUpUIManager.isTournamentStarted = startTourny;
		if(TournamentPopUpUIManager.isTournamentStarted)
		{
			TournamentPopUpUIManager.isTournamentStarted = false;
		}
		else
		{			
			TournamentPopUpUIManager.isTournamentStarted = true;
		}
	}
}
