/*
 * Runs the level selection screen for three levels, numbered 1 to 3. Picking a level shows its
 * description panel, fills that level's best score from the shared player dictionary, and records
 * the scene name that the loading screen reads later through the static Instance. Enabling the
 * screen hides the main menu and the tournament pop-up and preselects level 1. Play runs the
 * reverse animations, waits about 0.41 seconds of real time, marks the main menu manager's screen
 * source as 1 and then turns on the loading screen. Back shows the main menu and the pop-up again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelectionUIManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake so the loading screen's Start can read selectedLevelName through it; the
	/// instance that woke most recently wins.
	/// </summary>
	public static LevelSelectionUIManager Instance;

	public GameObject losAneglesDescription;
	public GameObject grandCanyonDescription;
	public GameObject amazonDescription;

	public GameObject mainMenu;
	public GameObject tournamentPopUp;

	public GameObject loadingScreen;

	public GameObject titleGlowImage;

	public Text laHighscoreText;
	public Text gcHighscoreText;
	public Text azHighscoreText;

	public GameObject titleAnimate;
	public GameObject laPanelAnimate;
	public GameObject gcPanelAnimate;
	public GameObject azPanelAnimate;
	public GameObject arrowsAnimate;
	public GameObject backButtonAnimate;
	public GameObject playButtonAnimate;

	[HideInInspector]public bool isGameSaved;
	[HideInInspector]public string selectedLevelName;
	
	public int selectedLevelNumber=1;

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		mainMenu.SetActive(false);
		tournamentPopUp.SetActive(false);

		// Selecting level 1 on every enable means the screen always reopens on LA, not on the last
		// level picked.
		ChangeModeType(1);
		titleGlowImage.SetActive(true);
	}

	public void ChangeModeType(int index)
	{
		// An index other than 1, 2 or 3 matches no branch and leaves the selection, the panels and
		// selectedLevelNumber unchanged.
		if(index == 1)
		{
			selectedLevelName = "Boozeguru_Game";
			losAneglesDescription.SetActive(true);
			grandCanyonDescription.SetActive(false);
			amazonDescription.SetActive(false);
			// The LA best is kept under HighScore, where the lose screen writes it.
			laHighscoreText.text = (string)Singleton.Instance.playerDetailsDict["HighScore"];
			selectedLevelNumber = index;
			// Each branch sets only its own flag on the main menu manager and none clears the
			// others, so flags from earlier picks stay set.
			MainMenuUIManager.Instance.fromLALevel = 1;
		}
		if(index == 2)
		{
			selectedLevelName = "GCGamePlay";
			losAneglesDescription.SetActive(false);
			grandCanyonDescription.SetActive(true);
			amazonDescription.SetActive(false);
			gcHighscoreText.text = (string)Singleton.Instance.playerDetailsDict["GCHighScore"];
			selectedLevelNumber = index;
			MainMenuUIManager.Instance.fromGCLevel = 2;
		}
		if(index == 3)
		{
			selectedLevelName = "AZGamePlay";
			losAneglesDescription.SetActive(false);
			grandCanyonDescription.SetActive(false);
			amazonDescription.SetActive(true);
			azHighscoreText.text = (string)Singleton.Instance.playerDetailsDict["AZHighScore"];
			selectedLevelNumber = index;
			MainMenuUIManager.Instance.fromAZLevel = 3;
		}
	}

	public void PlayButtonClicked()
	{
		StartCoroutine("AnimateLevelSelectionScreenRev");
	}

	IEnumerator AnimateLevelSelectionScreenRev ()
	{
		titleAnimate.transform.GetComponent<Animator>().Play("Anim_Level_Selection_Title_Rev");
		laPanelAnimate.transform.GetComponent<Animator>().Play("Anim_Level_Selection_Desc_Rev");
		gcPanelAnimate.transform.GetComponent<Animator>().Play("Anim_Level_Selection_Desc_Rev");
		azPanelAnimate.transform.GetComponent<Animator>().Play("Anim_Level_Selection_Desc_Rev");
		laPanelAnimate.transform.GetComponent<Animator>().Play("Anim_Level_Selection_Desc_Rev");
		arrowsAnimate.transform.GetComponent<Animator>().Play("Anim_Level_Selection_ArrowNImage_Rev");
		backButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Back_Button_Rev");
		playButtonAnimate.transform.GetComponent<Animator>().Play("Anim_Play_Button_Rev");
		
		// Waiting on realtimeSinceStartup rather than WaitForSeconds keeps the 0.41 second delay
		// running even when Time.timeScale is 0.
		float pauseEndTime = Time.realtimeSinceStartup + 0.41f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}

		// These must be set before the loading screen is activated, because its OnEnable and Start
		// run on activation and read fromWhichScreen to choose the scene.
		MainMenuUIManager.Instance.fromWhichScreen = 1;
		MainMenuUIManager.Instance.testFromWhichScreen = 1;
		loadingScreen.SetActive(true);
	}

	public void BackButtonClicked()
	{
		mainMenu.SetActive(true);
		tournamentPopUp.SetActive(true);
	}
}
