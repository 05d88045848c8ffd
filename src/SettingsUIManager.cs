using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Drives the settings screen: the music, sound effect and tutorial toggles, the terms and info
/// pages, music track highlighting, Facebook login or logout and the progress reset.
/// </summary>
public class SettingsUIManager : MonoBehaviour
{
	public GameObject mainMenu;
	public GameObject TNCContent;
	public Vector3 prePos;
	public GameObject TNCPanel;
	public GameObject infoPanel;
	public GameObject SettingsPanel;
	public GameObject TNCContents;
	public GameObject infoContents;
	public GameObject musicOnImage;
	public GameObject musicOffImage;
	public GameObject sfxOnImage;
	public GameObject sfxOffImage;
	public GameObject tutorialOnImage;
	public GameObject tutorialOffImage;
	public GameObject arrowImage;
	public GameObject musicButtondEnable;
	public GameObject musicButtondDisable;
	public GameObject backButton;

	public GameObject musicSelectionPopUp;
	public Text musicOneText;
	public Text musicTwoText;
	public Text musicThreeText;
	public Text musicFourText;
	public Text musicFiveText;
	public GameObject titleGlowImage;
	public GameObject buttonsAnimate;
	public GameObject titleAniamte;

	public GameObject loginBtn;
	public GameObject logoutBtn;

	private int tutorialStatus = 1;

	Singleton gameManager = Singleton.GetInstance();

	public ScrollRect tncScrollRect;
	public ScrollRect infoScrollRect;
	public GameObject infoContentPanel;

	public GameObject waiting_BG;
	public Text errorText;

	public GameObject popUp;
	public GameObject fire;
	public GameObject fireMove;
	public Text facebookText;

	Color creamColor = new Color(0.92156863f, 0.77254903f, 0.50980395f);
	
	/// <summary>  
	/// This function is called when the script instance is being loaded.  
	/// </summary>  
	void Awake ()
	{
		// Remembers where the terms content started before OnEnable moves it to the origin.
		prePos = TNCContent.transform.localPosition;
	}

	/// <summary>  
	/// OnEnable is called just after the object is enabled.
	/// </summary>  
	public void OnEnable()
	{
		// The main menu stays hidden while settings is open and is shown again by the back, close
		// or reverse-animate paths.
		mainMenu.SetActive(false);
		musicSelectionPopUp.SetActive (false);
		arrowImage.SetActive (false);
		TNCContent.transform.localPosition= new Vector3(0,0,0);
		//checking and setting music icon status
		if(PlayerPrefs.HasKey("isMusicSetToMute"))
		{	
			// The icons change only when a saved value exists, so on first open they keep whatever
			// state the scene sets.
			if(PlayerPrefs.GetString("isMusicSetToMute")=="true")
			{
				musicOnImage.SetActive(false);
				musicOffImage.SetActive(true);
			}
			else
			{
				musicOnImage.SetActive(true);
				musicOffImage.SetActive(false);
			}
		}
		//checking and setting sfx icon status
		if(PlayerPrefs.HasKey("isSoundEnabled"))
		{
		
			if(PlayerPrefs.GetString("isSoundEnabled")=="true")
			{
				sfxOnImage.SetActive(true);
				sfxOffImage.SetActive(false);
			}
			else
			{
				sfxOnImage.SetActive(false);
				sfxOffImage.SetActive(true);
			}
		}
		//checking and setting tutorial icon status
		tutorialStatus = int.Parse ((string)gameManager.playerDetailsDict ["TutorialStatus"]);
		if (tutorialStatus == 1)//if On
		{
			tutorialOnImage.SetActive(true);
			tutorialOffImage.SetActive(false);
			Singleton.Instance.tutorialStatusValue = tutorialStatus;

		}
		else//if off
		{
			tutorialOnImage.SetActive(false);
			tutorialOffImage.SetActive(true);
			Singleton.Instance.tutorialStatusValue = tutorialStatus;

		}


	
		// Refreshes the Facebook button label each time the screen opens.
		SocialAll.Instance.FBLOGINTextUpdate ();


	}

	//when music image button clicked this function get called
	public void MusicButtonClicked ()
	{
		//for the first time this block will get called and set music icon to off
		if (!PlayerPrefs.HasKey ("isMusicSetToMute"))
		{
			musicOnImage.SetActive(false);
			musicOffImage.SetActive(true);
			PlayerPrefs.SetString ("isMusicSetToMute", "false");
		}

		// On first use the key has just been set to "false" above, so the first click turns the
		// music off.
		if (PlayerPrefs.GetString ("isMusicSetToMute") == "true")
		{
			PlayerPrefs.SetString ("isMusicSetToMute", "false");
			musicOnImage.SetActive(true);
			musicOffImage.SetActive(false);
			
			// for the first time the soundmanager component might not be there so it will through an error
			if(SoundManeger.Instance != null)
			{
				SoundManeger.Instance.audio.mute=false;
				
				SoundManeger.Instance.selectMusicAudioSource.mute=false;
			}
			GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","Music","On",1);
		}
		//if m usic was on
		else 
		{
			PlayerPrefs.SetString ("isMusicSetToMute", "true");
			musicOnImage.SetActive(false);
			musicOffImage.SetActive(true);
			
			if(SoundManeger.Instance != null)
			{
				SoundManeger.Instance.audio.mute=true;
				SoundManeger.Instance.selectMusicAudioSource.mute=true;
			}
			GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","Music","Off",1);
		}
	}

	public void TermsNConditionsOpen()
	{
		backButton.SetActive (false);
		TNCPanel.SetActive(true);
		TNCContents.SetActive(true);
		arrowImage.SetActive (true);
		SettingsPanel.SetActive (false);
	}

	public void InfoOpen()
	{
		backButton.SetActive (false);
		infoPanel.SetActive(true);
		infoContents.SetActive(true);
		arrowImage.SetActive (true);
		SettingsPanel.SetActive (false);
		GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","Info","Label",1);
	}


	public void TermsNConditionsClose()
	{
		// A value of 1 is the top, so both pages open scrolled to the start next time.
		tncScrollRect.verticalNormalizedPosition = 1; 
		infoScrollRect.verticalNormalizedPosition = 1;
		TNCPanel.SetActive(false);
		TNCContents.SetActive(false);
		infoPanel.SetActive(false);
		infoContents.SetActive(false);
		arrowImage.SetActive (false);
		SettingsPanel.SetActive (true);
		backButton.SetActive (true);
	}
	// Update is called once per frame
	void Update ()
	{
		if (TNCContent.transform.localPosition.y > 2500)
		{
		}
		else
		{

		}
	}

	//when volume image button clicked this function get called
	public void VolumeButtonClicked()
	{
		

		//for the first time this block will get called and set sfx icon to on
		if (!PlayerPrefs.HasKey ("isSoundEnabled")) {
			PlayerPrefs.SetString ("isSoundEnabled", "true");
			sfxOnImage.SetActive (true);
			sfxOffImage.SetActive (false);
		}

		// On first use the key has just been set to "true", so this first click turns effects off.
		if(PlayerPrefs.GetString("isSoundEnabled")=="true")
		{
			PlayerPrefs.SetString("isSoundEnabled","false");
			// Mutes all audio through the global listener, music included.
			AudioListener.volume=0;
			sfxOnImage.SetActive(false);
			sfxOffImage.SetActive(true);
			GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","Sfx","Off",1);
		}
		else
		{
			PlayerPrefs.SetString("isSoundEnabled","true");
			AudioListener.volume=1;
			sfxOnImage.SetActive(true);
			sfxOffImage.SetActive(false);
			GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","Sfx","On",1);

		}
	}

	//when tutorial image button clicked this function get called 
	public void TutorialButtonClicked ()
	{

		
		//for the first time this block will get called 
		if (!PlayerPrefs.HasKey ("isTutorialPlaying"))
		{			
			// Sets BikeRideInit only when it is absent, so an existing value is never overwritten.
			if(!PlayerPrefs.HasKey("BikeRideInit"))  // here we set the BikeRideInit for new user
                PlayerPrefs.SetString("BikeRideInit", "true");
			PlayerPrefs.SetString ("isTutorialPlaying", "true");
			tutorialOnImage.SetActive(true);
			tutorialOffImage.SetActive(false);

		}
		
		// The direction follows the tutorial status that the icons show.
		if (tutorialStatus == 1)
		{
			PlayerPrefs.SetString("isTutorialPlaying","false");
			tutorialOnImage.SetActive(false);
			tutorialOffImage.SetActive(true);
			Debug.Log("OFF");

			// Kept in memory only; it is written to the database when the back button runs
			// UpdateTutorialStatus.
			tutorialStatus = 0;
			Singleton.Instance.tutorialStatusValue = tutorialStatus;
		}
		else
		{
			if(!PlayerPrefs.HasKey("BikeRideInit"))
                PlayerPrefs.SetString("BikeRideInit", "true");
			PlayerPrefs.SetString("isTutorialPlaying","true");
			tutorialOnImage.SetActive(true);
			tutorialOffImage.SetActive(false);
			Debug.Log("ON");

			tutorialStatus = 1;
			Singleton.Instance.tutorialStatusValue = tutorialStatus;

		}
	

	}

	//update the tutorial status on back or close button click
	void UpdateTutorialStatus()
	{

		//storing tutorial status in player dictionary
		gameManager.playerDetailsDict["TutorialStatus"] = tutorialStatus.ToString();

		//convert to string
		string playerDetailsJson = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
		
		//save data
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,playerDetailsJson);

	}

	public void CloseButtonClicked()
	{
		UpdateTutorialStatus();
		if(Application.loadedLevelName == "MainMenu")
		{
			MainMenuUIManager.Instance.settings.SetActive(false);
			mainMenu.SetActive(true);
		}
		else
		{
		}
	}

	public void BackButtonClicked()
	{
		// Saves the tutorial choice before leaving, as the close button does.
		UpdateTutorialStatus();
		
		mainMenu.SetActive (true);
		SoundManeger.Instance.BackButtonPressed ();
		if (Application.loadedLevelName == "MainMenu")
		{
			MainMenuUIManager.Instance.settings.SetActive (false);
		}
		else
		{
		}
		
	}

	IEnumerator SettingsScreenReverseAnimate ()
	{
		// Counts real time instead of scaled time, so the wait still ends when Time.timeScale is
		// 0.
		float pauseEndTime = Time.realtimeSinceStartup + 0.5f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}

		mainMenu.SetActive (true);
		if (Application.loadedLevelName == "MainMenu")
		{
			MainMenuUIManager.Instance.settings.SetActive (false);
		}
	}


	public void LoginNLogout()
	{
        Debug.Log("LoginNLogout() Called");
		
		// Flag for the shared handler; CallLoginNLogoutCallBack clears it once the result has been
		// shown.
		Singleton<BZSingletonClass>.Instance.onClickSetting = true;
		// The connection check calls CallLoginNLogout by name on this object, so renaming that
		// method breaks the login flow.
		StartCoroutine(Singleton<BZSingletonClass>.Instance.CallCheckInternetConnection("CallLoginNLogout", gameObject));

		if (waiting_BG)
		{
			waiting_BG.SetActive(true);
		}
	}

	public void CallLoginNLogout()
	{
		if (!FB.IsLoggedIn)
		{
			SocialAll.Instance.FBLogin();
		}
		else
		{
			// The label changes at once; a logout needs no network reply, so the result popup is
			// shown straight away.
			facebookText.text = "LOG IN";
			FB.Logout();
			 
			Singleton<BZSingletonClass>.Instance._msg = "LOG OUT";

			CallLoginNLogoutCallBack();
		}
	}

	/// <summary>
	/// Shows the stored message for 2 seconds and then clears it, so a stale message is not reused.
	/// </summary>
	public void CallLoginNLogoutCallBack()
	{
		errorText.text = Singleton<BZSingletonClass>.Instance._msg;
		popUp.SetActive(true);
		fire.SetActive(false);
		fireMove.SetActive(false);
		// Started by name so the string must match the Delay method.
		StartCoroutine("Delay");

		Singleton<BZSingletonClass>.Instance.onClickSetting = false;
		Singleton<BZSingletonClass>.Instance._msg = string.Empty;
	}

	public void NoInternetConnection()
	{
		waiting_BG.SetActive(true);
		errorText.text = "NO INTERNET \nCONNECTION!!";
		popUp.SetActive(true);
		fire.SetActive(false);
		fireMove.SetActive(false);
		StartCoroutine("Delay");
	}

	IEnumerator Delay()
	{
		float delayStartedRealTime = Time.realtimeSinceStartup;
		
		float resumeTimeRealTime = delayStartedRealTime + 2f;
		
		while (Time.realtimeSinceStartup < resumeTimeRealTime)
		{
			yield return null;    
		}

		popUp.SetActive(false);
		waiting_BG.SetActive(false);
		fire.SetActive(true);
		fireMove.SetActive(true);
		errorText.text = string.Empty;

	}

	public void RestData()
	{
		// Deletes every PlayerPrefs key, audio and tutorial toggles included, before the default
		// player details are rebuilt.
		PlayerPrefs.DeleteAll();
		gameManager.playerDetailsDict.Clear();
		DatabaseManager.Instance.CreateDefaultPlayerDetails();
		DatabaseManager.Instance.LoadPlayerDetails();

		StartCoroutine (WaitForReload());
	}

	IEnumerator WaitForReload ()
	{
		// Waits 1 second of scaled time, so it never finishes while Time.timeScale is 0.
		yield return new WaitForSeconds (1.0f);
		Application.LoadLevel ("MainMenu");
	}

	//opens the music selection popup
	public void MusicSelectionPopUpEnable()
	{
		backButton.SetActive (false);
		musicSelectionPopUp.SetActive (true);

	}

	//this method and method call from music selection close button
	public void MusicSelectionPopUpDisable()
	{
		backButton.SetActive (true);
		musicSelectionPopUp.SetActive (false);
	}

	/// <summary>
	/// Index is 1 to 5 and highlights only the chosen title in cream; any other value leaves the
	/// colours unchanged.
	/// </summary>
	public void ChangeMusicType(int index)
	{
		switch(index)
		{
		case 1:
			musicOneText.color = creamColor;
			musicTwoText.color = Color.white;
			musicThreeText.color = Color.white;
			musicFourText.color = Color.white;
			musicFiveText.color = Color.white;
			break;
		case 2:
			musicOneText.color = Color.white;
			musicTwoText.color = creamColor;
			musicThreeText.color = Color.white;
			musicFourText.color = Color.white;
			musicFiveText.color = Color.white;
			break;
		case 3:
			musicOneText.color = Color.white;
			musicTwoText.color = Color.white;
			musicThreeText.color = creamColor;
			musicFourText.color = Color.white;
			musicFiveText.color = Color.white;
			break;
		case 4:
			musicOneText.color = Color.white;
			musicTwoText.color = Color.white;
			musicThreeText.color = Color.white;
			musicFourText.color = creamColor;
			musicFiveText.color = Color.white;
			break;
		case 5:
			musicOneText.color = Color.white;
			musicTwoText.color = Color.white;
			musicThreeText.color = Color.white;
			musicFourText.color = Color.white;
			musicFiveText.color = creamColor;
			break;
		}
	}
}
