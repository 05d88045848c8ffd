/*
 * When enabled, starts loading the "Boozeguru_Game" scene asynchronously and yields once per frame
 * until the load reports done. Both branches choose the same scene name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingProgressBar : MonoBehaviour {

	public Slider levelProgressBar;
	private string levelName;
	public static LoadingProgressBar Instance;
	// Use this for initialization
	void Start () {
		// Unity runs OnEnable before Start, so the load has already begun when Instance is set.
		Instance = this;
	}
	void OnEnable () {


		if(Application.loadedLevelName == "Boozeguru_Game")
			{

				
			levelName = "Boozeguru_Game";

		}
		else
		{
			levelName = "Boozeguru_Game";
		}
		Debug.Log (levelName);
		StartCoroutine (NewGame());
	}
	IEnumerator NewGame()
	{


		AsyncOperation async = Application.LoadLevelAsync(levelName);
		
		while (!async.isDone) {
			yield return null;
		}
	}
}
