/*
 * Whenever the object is enabled, it starts loading the MainMenu scene asynchronously and waits
 * for the load to finish. Instance is assigned only in Start, which runs after the first OnEnable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainMenuLoadingProgressBar : MonoBehaviour {

	public Slider  levelProgressBar;
	private string levelName;

	public static MainMenuLoadingProgressBar Instance;
	void Start () 
	{
		Instance = this;
	}

	//============================================ Disable/ Enable Section ================================= 

	void OnEnable()
	{
		if(Application.loadedLevelName == "MainMenu")
		{
			levelName = "MainMenu";
		}
		else
		{
			levelName = "MainMenu";
		}
		Debug.Log (levelName);
		StartCoroutine (LoadMainMenu ());
	}

	IEnumerator LoadMainMenu ()
	{
		// The loop only waits for the load to complete; levelProgressBar is never updated from the
		// progress.
		AsyncOperation async = Application.LoadLevelAsync (levelName);
		
		while (!async.isDone)
		{
			yield return null; 
		}
	}


}
