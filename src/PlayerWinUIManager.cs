/*
 * Fills the win screen when it is enabled. For the level flagged on MainMenuUIManager, it shows
 * the higher of the stored high score and this run's score. It also shows score, coins and shot
 * accuracy, adds the run's coins to the saved player dictionary and saves it, then reveals the
 * buttons one at a time. Each button handler first plays the reverse button animation for 0.6 real
 * seconds, then retries, loads a checkpoint, opens the main menu or moves on to the next scene.
 * Waits count Time.realtimeSinceStartup, so they end even with Time.timeScale at 0.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class PlayerWinUIManager : MonoBehaviour {

	public Text accuracyText;
	public Text coinsText;
	public Text scoreText;
	public Text yourBestText;

	private float accuracy;

	private float accuracyValue;

	private float numOfRightHits;
	private float totalNumOfShots;
	int playerCurrentCoinCount;

	public GameObject highScoreDetails;

	// Animate Buttons
	public GameObject[] buttons;
	public GameObject retryButtonAnimate, nextButtonAnimate, homeButtonAnimate;


	#region Player Properties
	Singleton gameManager = Singleton.GetInstance();
	#endregion

	void OnEnable()
	{
		// fromLALevel is checked first; otherwise fromGCLevel 2 or 3 selects the GC or AZ key.
		// High scores are only displayed here, never written. Example: stored "300" and a score of
		// 250 show 300, while a score of 300 shows the score.
		if (MainMenuUIManager.Instance.fromLALevel == 1) 
		{
			// Showing highscore details
			highScoreDetails.SetActive(true);

			string laHighScore = (string)Singleton.Instance.playerDetailsDict["LAHighScore"];
			if ( (int.Parse(laHighScore)) > (PlayerManager.Instance.score))
			{
				yourBestText.text = laHighScore;
			} 
			else
			{
				yourBestText.text= (PlayerManager.Instance.score).ToString();
			}           
		} 
		else if (MainMenuUIManager.Instance.fromGCLevel == 2) 
		{
			// Showing highscore details
			highScoreDetails.SetActive(true);
			string gcHighScore = (string)Singleton.Instance.playerDetailsDict["GCHighScore"];
			if ( (int.Parse(gcHighScore)) > (PlayerManager.Instance.score) )
			{
				yourBestText.text = gcHighScore;
			} 
			else
			{
				yourBestText.text= (PlayerManager.Instance.score).ToString();
			}            
		}
		else if (MainMenuUIManager.Instance.fromGCLevel == 3) 
		{
			// Showing highscore details
			highScoreDetails.SetActive(true);
			yourBestText.text = (string)Singleton.Instance.playerDetailsDict["AZHighScore"];

			string azHighScore = (string)Singleton.Instance.playerDetailsDict["AZHighScore"];
			if ( (int.Parse(azHighScore)) > (PlayerManager.Instance.score) )
			{
				yourBestText.text = azHighScore;
			} 
			else
			{
				yourBestText.text= (PlayerManager.Instance.score).ToString();
			}
		}
		else 
		{
			highScoreDetails.SetActive(false);
		}

		// Every enable adds coinCount to the saved coin total, with no flag limiting this to once.
		playerCurrentCoinCount = int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]);
		scoreText.text = (PlayerManager.Instance.score).ToString ();
		coinsText.text = (PlayerManager.Instance.coinCount).ToString ();
		numOfRightHits = PlayerManager.Instance.noOfRightHits;
		totalNumOfShots = PlayerManager.Instance.totalNoOfShots;

		// No shots taken shows 0% instead of dividing 0 by 0. Otherwise hits over shots times 100
		// is rounded to two decimals, so 7 hits of 9 shots shows 77.78%.
		if(numOfRightHits == 0f && totalNumOfShots == 0f)
		{
			accuracyText.text = "0%";
		}
		else
		{
			accuracy = (numOfRightHits / totalNumOfShots) * 100;
			accuracyValue = Mathf.Round (accuracy * 100) / 100;
			accuracyText.text = accuracyValue.ToString () + "%";
		}
		playerCurrentCoinCount = playerCurrentCoinCount + PlayerManager.Instance.coinCount;
		gameManager.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString ();
		string playerDetailsJson = MiniJSON.Json.Serialize(gameManager.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDetailsJson);
		EnableButtons ();
	}

	// Animate Buttons
	public void EnableButtons()
	{
		// Every button is hidden first, so the coroutine can reveal them in array order.
		for(int i = 0; i < buttons.Length; ++i)
		{
			buttons[i].SetActive(false);
		}
		StartCoroutine("DoAnimationsForButtons");
	}
	
	/// <summary>
	/// With three buttons, the last appears 0.4 real seconds after the first.
	/// </summary>
	IEnumerator DoAnimationsForButtons()
	{
		for(int i = 0; i < buttons.Length; ++i)
		{
			buttons[i].SetActive(true);
			// The buttons appear 0.2 real seconds apart, so they all appear while timeScale is 0.
			float nextButtonTime = Time.realtimeSinceStartup + 0.2f;
			while (Time.realtimeSinceStartup < nextButtonTime)
			{
				yield return 0;
			}
		}
	}

	// Animate Button in Reverse
	public void RetryGame()
	{
		StartCoroutine("DoAnimationsForButtonsInReverse");
	}
	
	IEnumerator DoAnimationsForButtonsInReverse()
	{
		// The reverse clip plays on the three fixed button references, not on the buttons array.
		retryButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
		nextButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
		homeButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
		float pauseEndTime = Time.realtimeSinceStartup + 0.6f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		// testFromWhichScreen 1 unpauses and reloads the current scene, 2 loads a checkpoint, and
		// any other value does nothing after the animation.
		if (MainMenuUIManager.Instance.testFromWhichScreen == 1)
		{
			PlayerManager.Instance.Pause(false);
			Time.timeScale = 1f;
			string levelName = Application.loadedLevelName;
			Application.LoadLevel(levelName);
		} 
		else if (MainMenuUIManager.Instance.testFromWhichScreen == 2)
		{
			LoadCheckpoint();
		}
	}

	public void LoadCheckpoint()
	{
		MainMenuUIManager.Instance.LoadCheckPointClicked();
	}

	public void FacebookShare()
	{
		Debug.Log ("Facebook Share Button Clicked");
	}
	
	public void MainMenuScreen()
	{
		StartCoroutine("AnimateMainMenuScreen");
	}

	IEnumerator AnimateMainMenuScreen()
	{
		retryButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
		nextButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
		homeButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
		float pauseEndTime = Time.realtimeSinceStartup + 0.6f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		PlayerManager.Instance.Pause(false);
		Debug.Log ("Main Menu Button Clicked");
		Time.timeScale = 1;
		GameplayUIManager.Instance.mainmenuLoad.SetActive(true);
	}

	public void NextLevel()
	{
		StartCoroutine("AnimateNextLevel");
	}
	
	IEnumerator AnimateNextLevel()
	{
		retryButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
		nextButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
		homeButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Win_Screen_Buttons_Rev");
		float pauseEndTime = Time.realtimeSinceStartup + 0.6f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		Debug.Log ("Next Level Button Clicked");
		PlayerManager.Instance.Pause(false);
		Time.timeScale = 1;
		// Scenes advance in a cycle from Boozeguru_Game to GCGamePlay to AZGamePlay and back; any
		// other scene name loads nothing.
		string currentScene = Application.loadedLevelName;
		if (currentScene == "Boozeguru_Game")
		{
			Application.LoadLevel ("GCGamePlay");
		} 
		else if (currentScene == "GCGamePlay")
		{
			Application.LoadLevel ("AZGamePlay");
		}
		else if (currentScene == "AZGamePlay")
		{
			Application.LoadLevel ("Boozeguru_Game");
		}
	}
}
