/*
 * Runs the in-game pause screen. On enable it shows the run's distance and its score rounded up,
 * and caches the player's coin count from the shared dictionary. Resume hands off to the gameplay
 * manager, which counts down, hides the pause UI and continues the run, and a slower time scale is
 * restored if a bike or side-view animation was playing. Saving a checkpoint costs
 * SaveCheckpointCost coins, and its Yes button saves the game, deducts the coins and writes the
 * player details to the database as JSON. The pop-ups close with reverse animations timed on real
 * time.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class PauseUIManager : MonoBehaviour 
{
	Singleton gameManager = Singleton.GetInstance ();
	public GameObject saveCheckpointPopUp;
	public GameObject saveCheckPointButton;
	public GameObject LoadCheckPointButton;
	public GameObject restartButton;

	/// <summary>
	/// Cached from the shared dictionary by UpdateCoinsInUI; the save check compares against this
	/// cached value, not against the dictionary.
	/// </summary>
	private int playerCurrentCoinCount;
	// What a saved checkpoint costs, on the pause and the lose screens alike.
	public const int SaveCheckpointCost = 500;
	/// <summary>
	/// Both the confirm pop-up text and the deduction in UpdateCoinsInDict use this per-instance
	/// value.
	/// </summary>
	private int saveCheckpointsCoins = SaveCheckpointCost;

	public GameObject coinsLowPopUp;
	public Text saveCheckpointsCoinsText;

	public bool showSaveCheckPointButton;

	public GameObject title;
	public GameObject buttons;


	//===== Animation GameObjects
	public GameObject background;
	public GameObject saveCheckpointPopUpBackground;
	public GameObject saveCheckpointPopUpContents;

	
	public GameObject coinsLowPopUpBackground;
	public GameObject coinsLowPopUpContents;

	//====== Main Menu GameObject
	public GameObject mainMenuConfirmPopUp;

	public Text scoreText;
	public Text distanceText;
	
	//============================================ Disable/ Enable Section ==================================
	
	void OnEnable()
	{
		distanceText.text = PlayerManager.Instance.after.ToString();
		// Math.Ceiling rounds up, so a fractional score such as 12.1 is shown as 13.
		scoreText.text = ((int)Math.Ceiling(PlayerManager.Instance.score)).ToString();

		UpdateCoinsInUI();
	}
	
	
	IEnumerator DoAnimateForPauseScreenButtons()
	{
		GameplayUIManager.Instance.StartCountDown();
		yield return new WaitForSeconds(0.00f);
		
		GameplayUIManager.Instance.pauseUI.SetActive(false);

		// Only the first flag that is set applies. With none set, the time scale is left as it is
		// before CallContinue runs.
		if(Singleton.Instance.bikeAnimPlaying)
		{
			Time.timeScale = 0.17f;
		}
		else if(Singleton.Instance.sideViewAnimPlaying)
		{
			Time.timeScale = 0.30f;
		}
		else if(Singleton.Instance.sideViewBikeAnimPlaying)
		{
			Time.timeScale = 0.40f;
		}

		GameplayUIManager.Instance.CallContinue();
	}
	
	//================================ Button Click Event Section ===================================
	
	public void ResumeButtonClicked()
	{
		SoundManeger.Instance.GetComponent<AudioSource>().volume=0.5f;
		GameplayUIManager.Instance.isPauseAllTheUIProcess = false;
		StartCoroutine("DoAnimateForPauseScreenButtons");
	}
	
	public void RestartButtonClicked()
	{
		// A restart happens only when the main menu manager recorded a start with value 1; any
		// other value makes this button do nothing.
		if(MainMenuUIManager.Instance.testFromWhichScreen == 1)
		{
			// timeScale persists across scene loads, so it is reset to 1 before the current level
			// is reloaded.
			Time.timeScale = 1;
			PlayerManager.Instance.Pause(false);
			string levelName =  Application.loadedLevelName;
			Application.LoadLevel(levelName);
			// The sound setting is stored in PlayerPrefs as the text "true". Any other value,
			// including a missing key, which GetString returns as an empty string, leaves
			// AudioListener.volume unchanged.
			if(PlayerPrefs.GetString("isSoundEnabled") == "true")
			{
				AudioListener.volume = 1;
			}
		}
	}
	IEnumerator DoAnimateForPauseScreenRestartButtons()
	{
		float pauseEndTime = Time.realtimeSinceStartup + 0.6f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
	}
	public void LoadCheckpoint()
	{
		MainMenuUIManager.Instance.LoadCheckPointClicked();
	}
	
	public void SettingsButtonClicked()
	{
		GameplayUIManager.Instance.SettingsButtonClicked();
	}
	
	public void SaveCheckpointButtonClicked()
	{
		// A player with fewer coins than the checkpoint costs gets the low-coins pop-up instead.
		if(playerCurrentCoinCount < saveCheckpointsCoins)
		{
			coinsLowPopUp.SetActive(true);
			coinsLowPopUpBackground.transform.GetComponent<Animator>().enabled = true;
			coinsLowPopUpBackground.transform.GetComponent<Animator>().Play("Anim_GamePause_BG");
			coinsLowPopUpContents.transform.GetComponent<Animator>().enabled = true;
			coinsLowPopUpContents.transform.GetComponent<Animator>().Play("Anim_PopUp_For_All");

		}
		else
		{
			saveCheckpointPopUp.SetActive(true);

			saveCheckpointPopUpBackground.transform.GetComponent<Animator>().enabled = true;
			saveCheckpointPopUpBackground.transform.GetComponent<Animator>().Play("Anim_GamePause_BG");
			saveCheckpointPopUpContents.transform.GetComponent<Animator>().enabled = true;
			saveCheckpointPopUpContents.transform.GetComponent<Animator>().Play("Anim_PopUp_PauseScreen_SaveCheckpoint");
			saveCheckpointsCoinsText.text = saveCheckpointsCoins.ToString() + " Coins will be deducated !! ";
		}
	}

	public void CoinsLowPopUpClose()
	{
		StartCoroutine("AnimateCoinsLowPopUpRev");
	}
	
	IEnumerator AnimateCoinsLowPopUpRev ()
	{
		coinsLowPopUpBackground.transform.GetComponent<Animator>().Play("Anim_GamePause_BG_Rev");
		coinsLowPopUpContents.transform.GetComponent<Animator>().Play("Anim_PopUp_For_All_Rev");

		// Real time is used so the 0.5 second close finishes even when the game is paused with
		// timeScale 0.
		float pauseEndTime = Time.realtimeSinceStartup + 0.50f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		coinsLowPopUp.SetActive(false);
		// The Animators stay disabled until the next open, which enables them again before playing
		// the clips.
		coinsLowPopUpBackground.transform.GetComponent<Animator>().enabled = false;
		coinsLowPopUpContents.transform.GetComponent<Animator>().enabled = false;
	}

	
	public void SaveCheckpointYesButtonClicked()
	{
		// The save is written before the coins are charged. showSaveCheckPointButton is cleared
		// here and is not set back anywhere in this class.
		PlayerManager.Instance.SaveGameDetails();
		StartCoroutine ("AnimateSaveCheckpointPopUpRev");
		showSaveCheckPointButton = false;
		UpdateCoinsInDict();
	}
	
	public void SaveCheckpointNoButtonClicked()
	{
		StartCoroutine ("AnimateSaveCheckpointPopUpRev");
	}

	IEnumerator AnimateSaveCheckpointPopUpRev ()
	{
		saveCheckpointPopUpBackground.transform.GetComponent<Animator>().Play("Anim_GamePause_BG_Rev");
		saveCheckpointPopUpContents.transform.GetComponent<Animator>().Play("Anim_PopUp_PauseScreen_SaveCheckpoint_Rev");

		float pauseEndTime = Time.realtimeSinceStartup + 0.50f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		saveCheckpointPopUp.SetActive(false);
		saveCheckpointPopUpBackground.transform.GetComponent<Animator>().enabled = false;
		saveCheckpointPopUpContents.transform.GetComponent<Animator>().enabled = false;
	}

	public void MainMenuButtonClicked()
	{
		mainMenuConfirmPopUp.SetActive (true);
	}
	
	public void UpdateCoinsInUI()
	{
		// This refreshes only the cached count used by the save check; no Text is changed.
		// int.Parse throws a FormatException if the stored coins are not a whole number.
		playerCurrentCoinCount = int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]);
	}
	
	public void UpdateCoinsInDict()
	{
		//Coins
		playerCurrentCoinCount -= saveCheckpointsCoins;
		Singleton.Instance.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString();
		string playerDetailsJson = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDetailsJson);
		// The dictionary is re-read so the cache matches the value just stored.
		UpdateCoinsInUI();
	}
	//================= MainMenu PopUp Buttons ========================
	public void MainMenuPopUpYes()
	{
		// The player is unpaused and timeScale is reset before leaving, since timeScale would
		// otherwise carry into the MainMenu scene.
		PlayerManager.Instance.Pause(false);
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}
	
	public void MainMenuPopUpNo()
	{
		mainMenuConfirmPopUp.SetActive (false);
	}
}
