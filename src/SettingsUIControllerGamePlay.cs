/*
 * Handles the in-game settings panel. Music and sound toggles are persisted as "true"/"false"
 * strings in PlayerPrefs. A music-selection popup highlights one of five tracks, a back button
 * returns to the pause UI, and a data reset reloads the main menu. Muting music acts on
 * SoundManeger's two audio sources, while the sound toggle sets the global AudioListener volume,
 * and each toggle logs an On or Off event to Google Analytics.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SettingsUIControllerGamePlay : MonoBehaviour {


	public GameObject musicOnImage;
	public GameObject musicOffImage;
	public GameObject sfxOnImage;
	public GameObject sfxOffImage;
	public GameObject musicButtondEnable;
	public GameObject musicButtondDisable;

	public GameObject backButton;
	public GameObject backToSettingsButton;

	//Backgorund Music Selection pop
	public GameObject musicSelectionPopUp;
	public Text musicOneText;
	public Text musicTwoText;
	public Text musicThreeText;
	public Text musicFourText;
	public Text musicFiveText;


	//animation stuff
	public GameObject title;
	public GameObject buttons;
	public GameObject background;
	public GameObject backButtonAnimate;

	/// <summary>
	/// Highlight colour for the chosen track, given as 0–255 channel values scaled into Unity's 0–1
	/// range.
	/// </summary>
	Color creamColor = new Color(235f/255f, 197f/255f, 130f/255f);

	public void OnEnable()
	{
		
		// The images only change when a key exists; with no saved key they keep whatever state the
		// scene left them in.
		if(PlayerPrefs.HasKey("isMusicSetToMute"))
		{
			if(PlayerPrefs.GetString("isMusicSetToMute")=="true")
			{
				musicOnImage.SetActive(false);
				musicOffImage.SetActive(true);
			}
			else{
				musicOnImage.SetActive(true);
				musicOffImage.SetActive(false);
			}
		}
		if(PlayerPrefs.HasKey("isSoundEnabled"))
		{
			if(PlayerPrefs.GetString("isSoundEnabled")=="true")
			{
				sfxOnImage.SetActive(true);
				sfxOffImage.SetActive(false);
			}
			else{
				sfxOnImage.SetActive(false);
				sfxOffImage.SetActive(true);
			}
		}
		SoundManeger.Instance.BackButtonPressed();
	}
	public void MusicButtonClicked()
	{
		// The first press seeds the key as "false" and then falls into the branch below, which
		// mutes. So the first press from no saved state turns music off.
		if(!PlayerPrefs.HasKey("isMusicSetToMute"))
		{
			musicOnImage.SetActive(false);
			musicOffImage.SetActive(true);
			
			PlayerPrefs.SetString("isMusicSetToMute","false");
			
		}
		
		if(PlayerPrefs.GetString("isMusicSetToMute")=="true")
		{
			
			PlayerPrefs.SetString("isMusicSetToMute","false");
			musicOnImage.SetActive(true);
			musicOffImage.SetActive(false);
			
			// Mute reaches both the main audio source and the selection music source, and only
			// when a SoundManeger instance exists.
			if(SoundManeger.Instance != null)
			{
				SoundManeger.Instance.audio.mute = false;
				SoundManeger.Instance.selectMusicAudioSource.mute = false;
				
			}
			GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","Music","On",1);
			
		}
		else
		{
			
			PlayerPrefs.SetString("isMusicSetToMute","true");
			musicOnImage.SetActive(false);
			musicOffImage.SetActive(true);
			
			if(SoundManeger.Instance != null)
			{
				SoundManeger.Instance.audio.mute = true;
				SoundManeger.Instance.selectMusicAudioSource.mute = true;
				
			}
			GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","Music","Off",1);
			
		}
	}
	
	public void VolumeButtonClicked()
	{
		// Unlike the music toggle, a missing key is seeded as "true" and then falls into the
		// branch below, so the first press with no saved state turns sound off.
		if(!PlayerPrefs.HasKey("isSoundEnabled"))
		{
			PlayerPrefs.SetString("isSoundEnabled","true");
			
			sfxOnImage.SetActive(true);
			sfxOffImage.SetActive(false);
		}
		if(PlayerPrefs.GetString("isSoundEnabled")=="true")
		{
			PlayerPrefs.SetString("isSoundEnabled","false");
			// AudioListener.volume is global, so this silences every audio source, music included,
			// without touching their mute flags.
			AudioListener.volume = 0;
			
			sfxOnImage.SetActive(false);
			sfxOffImage.SetActive(true);
			
			GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","Sfx","Off",1);
		}
		else
		{
			PlayerPrefs.SetString("isSoundEnabled","true");
			AudioListener.volume = 1;
			
			sfxOnImage.SetActive(true);
			sfxOffImage.SetActive(false);
			
			GoogleAnalyticsV4.getInstance().LogEvent("GoogleAnalyticsEvent","Sfx","On",1);
		}
	}
	
	public void BackButtonClicked()
	{
		SoundManeger.Instance.BackButtonPressed();
		// Shows the pause UI; this panel is not deactivated here.
		GameplayUIManager.Instance.pauseUI.SetActive(true);
	}
	
	/// <summary>
	/// Only waits half a second of real time and does nothing after the wait.
	/// </summary>
	IEnumerator ButtonsReverseAnimate()
	{
		float pauseEndTime = Time.realtimeSinceStartup + 0.5f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}

	}

	//rest data key
	public void RestData()
	{
		// Clears every PlayerPrefs key, including music, sound and character toggles, then rebuilds
		// the default player details, as the main menu's reset does.
		PlayerPrefs.DeleteAll();
		DatabaseManager.Instance.CreateDefaultPlayerDetails();
		DatabaseManager.Instance.LoadPlayerDetails();
		StartCoroutine(WaitForReload());
	}
	IEnumerator WaitForReload()
	{
		// Waits on real time, as the game is paused with timeScale 0, and leaves unpaused, as the
		// pause screen's main menu button does.
		float reloadTime = Time.realtimeSinceStartup + 1f;
		while (Time.realtimeSinceStartup < reloadTime)
		{
			yield return 0;
		}
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");	
	}

	//MusicSelectionPop
	public void MusicSelectionPopUpEnable()
	{
		// Hides the normal back button and shows the back-to-settings one while the popup is open;
		// the disable method reverses both.
		backButton.SetActive(false);
		backToSettingsButton.SetActive(true);
		musicSelectionPopUp.SetActive(true);
	}

	public void MusicSelectionPopUpDisable()
	{
		backButton.SetActive(true);
		backToSettingsButton.SetActive(false);
		musicSelectionPopUp.SetActive(false);
	}

	public void ChangeMusicType(int index)
	{
		// Highlights the entry for index in cream and sets the other four to white; for index 3
		// only musicThreeText is cream. Any index outside 1–5 leaves all colours unchanged.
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
