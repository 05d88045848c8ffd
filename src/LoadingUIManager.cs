/*
 * Shows a loading screen while the next scene loads in the background. Enabling it hides the main
 * menu and shows a random tip. Start then picks the scene name from the main menu manager's
 * fromWhichScreen, the level screen's selection and the saved game detail. A coroutine loads that
 * scene asynchronously and copies its progress into the slider once per frame until the load
 * completes.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

public class LoadingUIManager : MonoBehaviour
{
	/// <summary>
	/// Shared game state, fetched once by the field initializer when the component is created,
	/// before Awake or Start run.
	/// </summary>
	Singleton gameManager = Singleton.GetInstance();

	public Slider loadingBar;
	private string loadScene;
	private AsyncOperation async;
	private int sceneNo;

	public GameObject mainMenuScreen;
	public GameObject levelSelectionScreen;

	public Text tipText;

	void OnEnable()
	{
		mainMenuScreen.SetActive(false);
		tipText.text = RndomTip();
	}
	
	void Start ()
	{
		loadingBar.value = 0;
		// The level picked on the level screen; the tournament's start and restart play LA, and its
		// continue plays the checkpoint's level.
		loadScene = "Boozeguru_Game";
		// Source 1 dereferences LevelSelectionUIManager.Instance, so the level screen must have
		// woken before this runs. A saved level equal to the literal text "null" means nothing was
		// saved and falls back to the default.
		if (MainMenuUIManager.Instance.fromWhichScreen == 1)
			loadScene = LevelSelectionUIManager.Instance.selectedLevelName;
		else if (MainMenuUIManager.Instance.fromWhichScreen == 2 && (string)gameManager.savedGameDetail["CurrentLevel"] != "null")
			loadScene = (string)gameManager.savedGameDetail["CurrentLevel"];
		StartCoroutine (ProgressBar ());
	}
	
	IEnumerator ProgressBar()
	{
		Time.timeScale = 1; // max effort to ensure game is no longer paused
		// The slider is updated once per frame until isDone. The coroutine ends with the scene
		// switch, so no final value is written to the bar.
		async = Application.LoadLevelAsync(loadScene);
		while(!async.isDone)
		{
			loadingBar.value = async.progress;
			yield return null; 
		}
	}

	private string RndomTip ()
	{
		// Random.Range with ints excludes the upper bound, so tipNumber is 1 to 14, one per tip;
		// adding a fifteenth tip means raising 15 to 16.
		int tipNumber = UnityEngine.Random.Range(1, 15);
		// Cases 1 to 14 cover every value Range can return here, so the default case and its empty
		// tip are not reached.
		switch (tipNumber) 
		{
		case 1 :
			{
				return "Pick up the Magnet to automatically attract caps!";
			}
		case 2 :
			{
				return "Pick up the Shield to defend yourself from obstacle!";
			}
		case 3 :
			{
				return "Pick up the Caps Doubler to double the amount of caps you collect!";
			}
		case 4 :
			{
				return "Choose your character from Main Menu screen!";
			}
		case 5 :
			{
				return "Complete Guruness objectives to increase your multiplier and double your " +
					" score count!";
			}
		case 6 :
			{
				return "Fill the bottle in the game by collecting caps and enter the Ultra Bike Mode!";
			}
		case 7 :
			{
				return "Share your score and earn one time bonus Caps!"; 
			}
		case 8 :
			{
				return "Skip Guruness tasks in the store!"; 
			}
		case 9 :
			{
				return "Pick up the Bonus Scorer to double the score you earn!"; 
			}
		case 10 :
			{
				return "Upgrade your preferred powerups in the Store to increase their duration."; 
			}
		case 11 :
			{
				return "Out of Caps? Purchase it from the Store!"; 
			}
		case 12 :
			{
				return "Tequila Shot spins your view but also doubles your Caps count!";
			}
		case 13 :
			{
				return "Spirit Shot blurs your view but also doubles your Caps count!";
			}
		case 14 :
			{
				return " You can revive by using Gems!";
			}
		default :
			{
				return string.Empty;
			}
		}
	}

	public void FaceBookShare()
	{
	}

}
