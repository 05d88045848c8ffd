/*
 * Runs the lose screen: when enabled, it picks a character portrait, hides share-reward icons
 * already earned, adds the run's coins to the saved player dictionary, raises the high score for
 * the current scene and fills the result texts from PlayerManager and GameplayUIManager. The state
 * it shares is the player dictionary on the Singleton, whose values are strings. The methods parse
 * these with int.Parse and, after a change, serialize the dictionary with MiniJSON and write it
 * through DatabaseManager under playerDetailsKey. Button handlers then cover retry, revive with
 * gems, checkpoint save and load, store and main menu navigation, and sharing. Several waits count
 * Time.realtimeSinceStartup, so they finish even while Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

using MiniJSON;

using System.Collections.Generic;

public class PlayerLoseUIManager : MonoBehaviour 
{

	public Text yourBestText;
	public Text reviewNPlayCoinsText;
	public Text saveCheckPointCoinsText;
	public Text playerCoinsText;
	public Text playerDistanceText;
	public Text playerTimeText;
	public Text playerCapsCollectedText;
	public Text playerGemsCollectedText;
	public Text playerBonusScoreText;
	public Text playerTotalScoreText;
	private int highscoreOfLA,highscoreOfGC;
	private int reviveNPlayCoins;
	/// <summary>
	/// Copied from PauseUIManager.SaveCheckpointCost when the component is constructed, and
	/// compared with the saved coins in SaveCheckpointButtonClicked.
	/// </summary>
	private int saveCheckPointCoins = PauseUIManager.SaveCheckpointCost;

	private float accuracy;

	private float accuracyValue;

	private float numOfRightHits;
	private float totalNumOfShots;

	public GameObject coinsLowPopUp;
	public GameObject gameplayScreen;
	public bool showSavePointButton;
	int playerCurrentCoinCount;
	int playerCurrentGemsCount;
	int playerDistance;
	int playerTime;
	int playerCapsCollected;
	int playerGemsCollected;
	int playerBonusScore;
	int playerTotalScore;
	public GameObject rNVButtonDisable;
	public GameObject rNVButtonEnable;

	public GameObject panel, retryButton, homeButton, background, reviewNPlayPopUpBg, reviewNPlayPopUpContent, saveCheckpointPopUpBg, saveCheckpointPopUpContent, coinsLowPopUpBg, coinsLowPopUpContent, storeScreen;
	public PauseUIManager pauseUIManager;

	#region Player Properties
	/// <summary>
	/// Resolved once, when the component is constructed; the methods below reach the dictionary
	/// through both this field and Singleton.Instance.
	/// </summary>
	Singleton gameManager = Singleton.GetInstance();
	#endregion

	public GameObject uiCamera;
	public GameObject fbSharePanel, twitterSharePanel;
	public GameObject gameOverTitle;
	public GameObject camControllerBlur;

	public Text playerTotalCapsCollectedText;
	public Text playerTotalGemsCollectedText;

	public Image gameOverPlayerIcon;
	/// <summary>
	/// Indices 0 to 2 are used for the "Boy" character and 3 to 5 for any other, so the array needs
	/// at least six sprites.
	/// </summary>
	public Sprite[] gameOverPlayerIcons;

	public GameObject fbShareCapIcon;
	public GameObject gShareCapIcon;

	void OnEnable()
	{
		// Code sets up UI Camera based on current Game State Condition
		uiCamera.SetActive(true);
		GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(false);


		if(gameManager.characterSelected =="Boy")
		{
			// The int overload of Random.Range excludes its upper bound, so this picks index 0, 1
			// or 2.
			gameOverPlayerIcon.sprite = gameOverPlayerIcons[Random.Range(0,3)];

		}else
		{
			gameOverPlayerIcon.sprite = gameOverPlayerIcons[Random.Range(3,6)];
		}


		// Only the presence of each PlayerPrefs key is checked, not its value; the null checks let
		// a scene without these icons skip them.
		if(PlayerPrefs.HasKey("FacebookShareDone")&& fbShareCapIcon)
		{
			fbShareCapIcon.SetActive(false);
		}
		if(PlayerPrefs.HasKey("GooglePlus")&& gShareCapIcon)
		{
			gShareCapIcon.SetActive(false);
		}



		numOfRightHits = PlayerManager.Instance.noOfRightHits;
		totalNumOfShots = PlayerManager.Instance.totalNoOfShots;
		if(numOfRightHits == 0f && totalNumOfShots == 0f)
		{

		}
		else
		{
			accuracy = (numOfRightHits / totalNumOfShots) * 100;
			accuracyValue = Mathf.Round (accuracy * 100) / 100;
		}
		//Disabling score screen while presenting lose screen.
		GameplayUIManager.Instance.gameObject.SetActive(false);

		// The flag marks the first arrival from gameplay and is cleared at once, so enabling the
		// screen again does not add the run's coins a second time.
		if(Singleton.Instance.gameplayScreenToLoseScreen)
		{
			Singleton.Instance.gameplayScreenToLoseScreen = false;
			playerCurrentCoinCount = int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]);
			// The total shown here adds GameplayUIManager.Instance.coins, while the total stored
			// below adds PlayerManager.Instance.coinCount.
			playerTotalCapsCollectedText.text = (playerCurrentCoinCount + GameplayUIManager.Instance.coins).ToString();


			playerCurrentGemsCount = int.Parse((string)gameManager.playerDetailsDict["GemsCollected"]);
			playerTotalGemsCollectedText.text = playerCurrentGemsCount.ToString();


			// Example: 120 saved coins and a coinCount of 15 store "135", and the whole dictionary
			// is then saved.
			playerCurrentCoinCount += PlayerManager.Instance.coinCount;
			gameManager.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString ();
			string playerDetailsJson = Json.Serialize(gameManager.playerDetailsDict);
			DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDetailsJson);
		}else
		{
			// The run's coins were already added earlier, so the saved totals are shown unchanged.
			playerCurrentCoinCount = int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]);
			playerTotalCapsCollectedText.text = playerCurrentCoinCount.ToString();


			playerCurrentGemsCount = int.Parse((string)gameManager.playerDetailsDict["GemsCollected"]);
			playerTotalGemsCollectedText.text = playerCurrentGemsCount.ToString();
		}

		playerCoinsText.text = playerCurrentCoinCount.ToString ();
		// Each gameplay scene keeps its own high-score key; any other scene name leaves every high
		// score untouched.
		switch (Application.loadedLevelName)
		{
		case "Boozeguru_Game":
			UpdatingScoreInDict ("HighScore");
			break;
		case "GCGamePlay":
			UpdatingScoreInDict ("GCHighScore");
			break;
		case "AZGamePlay":
			UpdatingScoreInDict ("AZHighScore");
			break;
		}
		playerCapsCollectedText.text = GameplayUIManager.Instance.coins.ToString();
		playerDistanceText.text = PlayerManager.Instance.after.ToString ();
		playerTimeText.text = PlayerManager.Instance.time;
		playerGemsCollectedText.text= PlayerManager.Instance.Gems.ToString ();
		// The score is rounded up, so 41.2 is shown as 42, the same rounding UpdatingScoreInDict
		// compares with.
		playerTotalScoreText.text = ((int)System.Math.Ceiling (PlayerManager.Instance.score)).ToString ();

	}


	/// <summary>
	/// Start runs once, after the first OnEnable. In Boozeguru_Game, OnEnable has already raised
	/// HighScore to the rounded score if that score was higher, so the stored value is at least the
	/// score and the else branch is taken when they are equal. Both branches submit the stored
	/// value to the leaderboard.
	/// </summary>
	void Start()
	{
		if (MainMenuUIManager.Instance.testFromWhichScreen == 1)
		{
			if(Application.loadedLevelName.Equals("Boozeguru_Game"))
			{
				string storedHighScore = (string)Singleton.Instance.playerDetailsDict["HighScore"];
				if(int.Parse(storedHighScore) > ((int)System.Math.Ceiling (PlayerManager.Instance.score)))
				{

					yourBestText.text = storedHighScore;
					SocialAll.Instance.CallLeaderBoard(int.Parse(storedHighScore));
				}else
				{
					yourBestText.text= ((int)System.Math.Ceiling (PlayerManager.Instance.score)).ToString();
					SocialAll.Instance.CallLeaderBoard(int.Parse(storedHighScore));
				}
			}

		}
		else if (MainMenuUIManager.Instance.testFromWhichScreen == 2)
		{

		}
	}

	/// <summary>
	/// Only a strictly higher rounded score is written: with "500" stored, a score of 500.3 rounds
	/// up to 501 and is saved, while exactly 500 is not. After saving, the dictionary is replaced
	/// by a fresh parse of the JSON just written. A missing key or a value that is not an integer
	/// string makes int.Parse throw.
	/// </summary>
	void UpdatingScoreInDict(string highScoreKey)
	{
		string highScore = (string)Singleton.Instance.playerDetailsDict[highScoreKey];
		if(((int)System.Math.Ceiling (PlayerManager.Instance.score)) > int.Parse(highScore))
		{
			highScore = ((int)System.Math.Ceiling (PlayerManager.Instance.score)).ToString();
			Singleton.Instance.playerDetailsDict[highScoreKey] = highScore;

			string playerDetailsJson = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
			DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDetailsJson);
			PlayerPrefs.Save();

			Singleton.Instance.playerDetailsDict = MiniJSON.Json.Deserialize(playerDetailsJson) as IDictionary;
		}
	}

	public void RetryGame()
	{
		StartCoroutine ("AnimateRetryButtonReverse");
	}
	/// <summary>
	/// The one-second wait uses real time, so it ends even when the game is paused with timeScale
	/// 0.
	/// </summary>
	IEnumerator AnimateRetryButtonReverse()
	{
		float pauseEndTime = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		Application.LoadLevel("Boozeguru_Game");
		MainMenuUIManager.Instance.ShouldCountDown = true;
		// When testFromWhichScreen is 1, timeScale and the PlayerManager pause are reset before
		// the current scene is requested again.
		if (MainMenuUIManager.Instance.testFromWhichScreen == 1)
		{
			Time.timeScale = 1f;
			PlayerManager.Instance.Pause(false);
			string levelName = Application.loadedLevelName;
			Application.LoadLevel(levelName);
		}
	}

	public void ThiefLoseImageEnable()
	{
	}

	public void LoadCheckpoint()
	{
		MainMenuUIManager.Instance.LoadCheckPointClicked();
	}

	public void SaveCheckpointButtonClicked()
	{
		// The save pop-up takes the checkpoint's coins, so a player with fewer (as saved now, after
		// any earlier save) gets the low-coins pop-up.
		if(int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]) < saveCheckPointCoins)
		{
			coinsLowPopUp.SetActive(true);
		}
		else
		{
			saveCheckpointPopUpBg.SetActive(true);
		}
	}

	/// <summary>
	/// The game is saved through PlayerManager before the pop-up closes; UpdateCoinsInDict then
	/// stores playerCurrentCoinCount and re-reads every result text from the dictionary.
	/// </summary>
	public void SaveCheckpointYesButtonClicked()
	{
		// Save game data to save checkpoint
		PlayerManager.Instance.SaveGameDetails();

		StartCoroutine("AnimateSaveCheckpointPopUpRev");
		showSavePointButton = false;
		UpdateCoinsInDict ();
	}

	public void SaveCheckpointNoButtonClicked()
	{
		StartCoroutine("AnimateSaveCheckpointPopUpRev");
	}

	/// <summary>
	/// Plays both reverse clips, waits 0.5 real seconds for them, then disables the Animators so
	/// they stop driving the pop-up; the pop-up objects stay active.
	/// </summary>
	IEnumerator AnimateSaveCheckpointPopUpRev()
	{
		saveCheckpointPopUpBg.transform.GetComponent<Animator>().Play("Anim_GamePause_BG_Rev");
		saveCheckpointPopUpContent.transform.GetComponent<Animator>().Play("Anim_LevelFailed_SaveCheckpoint_PopUp_Rev");
		float pauseEndTime = Time.realtimeSinceStartup + 0.5f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		saveCheckpointPopUpBg.transform.GetComponent<Animator>().enabled = false;
		saveCheckpointPopUpContent.transform.GetComponent<Animator>().enabled = false;
	}

	/// <summary>
	/// Fills the result texts from the saved dictionary rather than from the live run, except the
	/// caps text, which still reads GameplayUIManager.Instance.coins. Each key read here must hold
	/// an integer string, or int.Parse throws.
	/// </summary>
	public void UpdateCoinsInUI()
	{
		playerCurrentCoinCount = int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]);
		playerCoinsText.text = playerCurrentCoinCount.ToString();
		playerDistance = int.Parse((string) Singleton.Instance.playerDetailsDict["Distance"]);
		playerDistanceText.text = playerDistance.ToString();
		playerTime = int.Parse((string)Singleton.Instance.playerDetailsDict["Time"]);
		playerTimeText.text = "Time : " + playerTime.ToString();
		playerCapsCollectedText.text = GameplayUIManager.Instance.coins.ToString ();
		playerGemsCollected = int.Parse((string)Singleton.Instance.playerDetailsDict["GemsCollected"]);
		playerGemsCollectedText.text = playerGemsCollected.ToString();
		playerBonusScore = int.Parse((string)Singleton.Instance.playerDetailsDict["BonusScore"]);
		playerBonusScoreText.text = "Bonus Score : " + playerBonusScore.ToString();
		playerTotalScore = int.Parse((string)Singleton.Instance.playerDetailsDict["TotalScore"]);
		playerTotalScoreText.text = playerTotalScore.ToString();
	}

	/// <summary>
	/// Writes back the fields last loaded by UpdateCoinsInUI; a field that has not been loaded yet
	/// still holds 0 and is stored as "0".
	/// </summary>
	public void UpdateValuesInDict()
	{
		gameManager.playerDetailsDict["Distance"] = playerDistance.ToString();
		gameManager.playerDetailsDict["Time"] = playerTime.ToString();
		gameManager.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString();
		gameManager.playerDetailsDict["GemsCollected"] = playerGemsCollected.ToString();
		gameManager.playerDetailsDict["BonusScore"] = playerBonusScore.ToString();
		gameManager.playerDetailsDict["TotalScore"] = playerTotalScore.ToString();
		UpdateCoinsInDictionary();
	}

	/// <summary>
	/// Serializes the whole dictionary, not only the coins, and saves it under playerDetailsKey.
	/// </summary>
	public void UpdateCoinsInDictionary()
	{
		string playerDetailsJson = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDetailsJson);
	}


	public void ReviveAndPlayYes()
	{
		// The blur and the hide overlay are removed and timeScale is set back to 1 before the
		// player controller revives.
		camControllerBlur.GetComponent<BlurEffect> ().enabled = false;
		GameplayUIManager.Instance.hideUIImage.SetActive (false);
		Time.timeScale = 1;
		// The gem count is reloaded from the dictionary, the current reviveNPlayCount is
		// subtracted and that count is then doubled, so each revive in a run costs twice the last.
		// Example: with a count of 2, 10 gems become 8 and the next revive costs 4.
		PlayerManager.Instance.Gems = int.Parse ((string)gameManager.playerDetailsDict ["GemsCollected"]);
		
		if(PlayerControllerMove.Instance.reviveNPlayCount>=3)
		{
			PlayerManager.Instance.Gems = PlayerManager.Instance.Gems-PlayerControllerMove.Instance.reviveNPlayCount;
		}else
		{
			PlayerManager.Instance.Gems = PlayerManager.Instance.Gems-PlayerControllerMove.Instance.reviveNPlayCount;
		}
		PlayerControllerMove.Instance.reviveNPlayCount = PlayerControllerMove.Instance.reviveNPlayCount*2;
		gameManager.playerDetailsDict["GemsCollected"] = PlayerManager.Instance.Gems.ToString();

		PlayerManager.Instance.playerControllerObjRef.ReviveAndPlay();
		GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(false);
		GameplayUIManager.Instance.powerBarImage.SetActive(true);
		GameplayUIManager.Instance.pauseBtn.SetActive(true);
		// The multiplier is stored with the new gem count, so a single save records both.
		gameManager.playerDetailsDict["MultiplierValue"] = PlayerManager.Instance.multiplier.ToString ();
		string playerDetailsJson = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey, playerDetailsJson);
	}

	public void ReviveAndPlayNo()
	{
		// Declining the revive shows an interstitial, enables the lose screen and saves the
		// current multiplier.
		SocialAll.Instance.ShowInterstitial();

		GameplayUIManager.Instance.playerLoseScreen.SetActive(true);
		GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(false);
		gameManager.playerDetailsDict["MultiplierValue"] = PlayerManager.Instance.multiplier.ToString ();
		string playerDetailsJson = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey, playerDetailsJson);
	}

	IEnumerator ResumeAudioListener()
	{
		yield return new WaitForSeconds(Time.timeScale * 3);
		AudioListener.pause = false;
	}

	IEnumerator AnimateReviveAndPlayPopUpRev()
	{
		float pauseEndTime = Time.realtimeSinceStartup + 0.5f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
	}

	public void UpdateCoinsInDict()
	{
		Singleton.Instance.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString();
		string playerDetailsJson = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDetailsJson);
		UpdateCoinsInUI();
	}

	/// <summary>
	/// playerCurrentGemsCount holds the value read from the dictionary in OnEnable.
	/// </summary>
	public void UpdateGemsInDict()
	{
		Singleton.Instance.playerDetailsDict["GemsCollected"] = playerCurrentGemsCount.ToString();
		string playerDetailsJson = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDetailsJson);
		UpdateCoinsInUI();
	}


	/// <summary>
	/// Closing the low-funds pop-up counts as declining the revive: the player controller enables
	/// the lose screen, then ReviveAndPlayNo runs.
	/// </summary>
	public void CoinsLowPopUpClose()
	{
		GameplayUIManager.Instance.capsLowPopUp.SetActive(false);
		GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(false);
		PlayerControllerMove.Instance.EnablePlayerLoseScreen();
		ReviveAndPlayNo();
	}

	public void LinkToStore()
	{
		GameplayUIManager.Instance.capsLowPopUp.SetActive(false);
		GameplayUIManager.Instance.GemsSaveLifeUI.SetActive(false);
		GameplayUIManager.Instance.linkToStore = 1;
		UpdateToPurchaseTab();
	}

	/// <summary>
	/// Opens the store on its coins content. The purchase list is scrolled to 0.3328 of its
	/// normalized height, measured from the bottom, and the upgrades list to its top (1).
	/// </summary>
	private void UpdateToPurchaseTab()
	{
		GameplayUIManager.Instance.storeScreen.SetActive(true);
		StoreUIManager.Instance.buttonToggler.GetComponent<BtnBGToggler>().OnClickOnthis();
		StoreUIManager.Instance.upgradeContent.SetActive(false);
		StoreUIManager.Instance.coinsContent.SetActive(true);
		StoreUIManager.Instance.purchaseScrollRect.verticalNormalizedPosition = 0.3328134f;
		StoreUIManager.Instance.upgradesScrollRect.verticalNormalizedPosition = 1f;
	}

	/// <summary>
	/// Unlike the save pop-up, this also deactivates coinsLowPopUp once the 0.5 real-second wait
	/// ends.
	/// </summary>
	IEnumerator AnimateCoinsLowPopUpRev()
	{
		coinsLowPopUpBg.transform.GetComponent<Animator>().Play("Anim_GamePause_BG_Rev");
		coinsLowPopUpContent.transform.GetComponent<Animator>().Play("Anim_LevelFailed_CoinsLow_PopUp_Rev");
		float pauseEndTime = Time.realtimeSinceStartup + 0.5f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		coinsLowPopUp.SetActive(false);
		coinsLowPopUpBg.transform.GetComponent<Animator>().enabled = false;
		coinsLowPopUpContent.transform.GetComponent<Animator>().enabled = false;
	}

	/// <summary>
	/// Unpauses and restores timeScale before mainmenuLoad is activated.
	/// </summary>
	public void MainMenuScreen()
	{
		PlayerManager.Instance.Pause(false);
		Time.timeScale = 1;
		GameplayUIManager.Instance.mainmenuLoad.SetActive(true);
	}

	public void StoreScreen()
	{
		GameplayUIManager.Instance.storeScreen.SetActive(true);
		// The lose screen is hidden; UpdateToPurchaseTab activates storeScreen again and selects
		// the coins tab.
		GameplayUIManager.Instance.playerLoseScreen.SetActive(false);
		UpdateToPurchaseTab ();
	}

	public void RestartGame()
	{
		pauseUIManager.RestartButtonClicked ();
	}


	public void fbShareButton()
	{
		Debug.Log("fbShareButton Clicked------->"+FB.IsLoggedIn);
		StartCoroutine("TakeScreenshot");
	}

	public void twitterShareButton()
	{
		Debug.Log("twitterShareButton Clicked");
		twitterSharePanel.SetActive(true);
		gameOverTitle.SetActive(false);
	}
	IEnumerator TakeScreenshot()
	{


		// ReadPixels copies from the rendered frame, so the capture waits for the end of the
		// frame.
		yield return new WaitForEndOfFrame();
		Debug.Log("fbShareButton Clicked-------2");
		int width = Screen.width;
		// The rectangle starts at y 0, the bottom row in screen space, so this captures the lower
		// half: 1080 by 1920 gives a 1080 by 960 RGB24 texture.
		int height = Screen.height/2;
		// The texture is kept on the Singleton as screenShot, and the share panel opens
		// afterwards.
		gameManager.screenShot = new Texture2D(width,height,TextureFormat.RGB24,false);

		Debug.Log("fbShareButton Clicked-------3");
		Debug.Log("height "+height);
		gameManager.screenShot.ReadPixels(new Rect(0,0,width,height),0,0);
		Debug.Log("fbShareButton Clicked-------4");
		gameManager.screenShot.Apply();
		Debug.Log("fbShareButton Clicked-------5");
		byte[] screenshot = gameManager.screenShot.EncodeToPNG();
		Debug.Log("fbShareButton Clicked-------6"+screenshot);
		WWWForm wwwForm = new WWWForm();
		wwwForm.AddBinaryData("image",screenshot,"InteractiveConsole.png");
		Debug.Log("fbShareButton Clicked-------7");
		fbSharePanel.SetActive(true);
	}
	public void fbShareOk()
	{
		Debug.Log("fbShare Ok Button Clicked");
		SocialAll.Instance.CallFBShare();
		gameOverTitle.SetActive(true);
		fbSharePanel.SetActive(false);
	}
	public void twitterOk()
	{
		Debug.Log("twitter Ok Button Clicked");
		gameOverTitle.SetActive(true);
		twitterSharePanel.SetActive(false);
	}
	
	public void CallGooglePlus()
	{

		SocialAll.Instance.GooglePlusShare();
	}


	void OnDisable()
	{
		// Code sets up UI Camera based on current Game State Condition
		if(uiCamera != null)
		{
			// The null comparison also catches a camera that Unity has already destroyed during
			// scene teardown.
			uiCamera.SetActive(false);
		}
	}
}
