/*
 * Runs the background music and menu sounds on this object's AudioSource and applies the saved
 * mute and sound settings. Music ignores listener volume, so the sound toggle silences effects
 * while the music follows only the mute flag. Outside the main menu it picks the gendered
 * PlayerSoundManager. When the app is paused in the gameplay scene it opens the pause menu and
 * pauses all listener audio.
 */
using UnityEngine;
using System.Collections;

public class SoundManeger : MonoBehaviour 
{
	public AudioClip backgroundmusic;
	public AudioClip musicTrack2;

	public PlayerSoundManager[] soundsType;
	[HideInInspector]	public PlayerSoundManager playerSoundManager;
    public static SoundManeger Instance;
	public AudioClip[] backgroundMusics;

	public AudioClip menuBackGroundMusic;

	public AudioClip menuBoyStartSound;
	public AudioClip menuGirlStartSound;
	public AudioSource selectMusicAudioSource;
	private int index;

	public AudioSource playButtonAudioSource;




	public float listenerVolume = 0.0f;
	public bool isListenerPaused = false;

	void Awake()
	{  

		Instance = this;

		if (isListenerPaused){}

		// The mute flag affects only this source. With no saved key, the mute state is left as it
		// is.
		if(PlayerPrefs.HasKey("isMusicSetToMute"))
		{
			if(PlayerPrefs.GetString("isMusicSetToMute")=="true")
			{
				audio.mute=true;
			}
			else
			{
				audio.mute=false;
			}
		}

		if (PlayerPrefs.HasKey("isSoundEnabled"))
		{
			if (PlayerPrefs.GetString("isSoundEnabled") == "true")
			{
				AudioListener.volume = 1.0f;
			}
			else
			{
				AudioListener.volume = 0.0f;
			}
		}
		else
		{
			// On first run, sound defaults to enabled and that default is saved.
			PlayerPrefs.SetString("isSoundEnabled", "true");
			AudioListener.volume = 1.0f;
		}

		if (Application.loadedLevelName != "MainMenu") 
		{
			// soundsType[0] is the boy set and [1] the female set. Any other selection leaves
			// playerSoundManager null.
			switch (GameplayUIManager.Instance.playerSexSelection)
			{
			case "Boy":
				
				playerSoundManager=soundsType[0];
				
				break;
				
			case "Female":
				
				playerSoundManager=soundsType[1];
				
				break;
			}
		}

		// Keeps the music at its own volume when the sound toggle sets AudioListener.volume to 0.
		GetComponent<AudioSource>().ignoreListenerVolume =true;


		AudioListener.pause = false;

		PlayBackgroundMusic();
	}



	void Start () 
	{
		GetComponent<AudioSource>().volume=0.52f;
	}

	public void ChangeVolumeLow()
	{
		GetComponent<AudioSource>().volume=0.1f;
		}


	void Update ()
	{

		// Copies the listener state each frame into public fields so it can be watched in the
		// inspector.
		listenerVolume = AudioListener.volume;
		isListenerPaused = AudioListener.pause;

	}
	
	public void SelectMusic ()
	{
		GetComponent<AudioSource>().ignoreListenerVolume =true;

		if(Application.loadedLevelName == "MainMenu")
		{
			backgroundmusic=menuBackGroundMusic;
		}

	}


	public void BackButtonPressed()
	{
		if(Application.loadedLevelName == "MainMenu")
		{
			backgroundmusic=menuBackGroundMusic;
		}
	}
	
	public void PlayMainMenuBackgroundMusic()
	{
		audio.clip = backgroundmusic;
		audio.loop = true;
		audio.Play();
	}

	public void PlayBackgroundMusic()
	{

		// Mirroring keeps the pick uniform: with 3 tracks, Range(0,3) gives 0 to 2, mapped to 2 to
		// 0. An empty array gives index -1 and the lookup throws.
		index = Random.Range (0, backgroundMusics.Length);
		index = backgroundMusics.Length-index-1;
		audio.clip = backgroundMusics[index];
		// Schedules itself for when the current track ends, so tracks keep chaining at random.
		Invoke("PlayBackgroundMusic", audio.clip.length);
		audio.Play();
	}

	private IEnumerator startPlayBackgroundMusic()
	{
		yield return new WaitForSeconds(5.0f);
		audio.clip = backgroundmusic;
		audio.loop = true;
		audio.Play();
	}

	public void PlayButtonClickSound()
	{
		if(playButtonAudioSource!=null)
		{
			Singleton gameManager =Singleton.GetInstance();
			// Any character other than "Boy" gets the girl start sound.
			if(gameManager.characterSelected.Equals("Boy"))
			{
					playButtonAudioSource.clip=menuBoyStartSound; 
			}
			else
			{
				playButtonAudioSource.clip=menuGirlStartSound;

			}

		  playButtonAudioSource.Play();
		}
	}

	public void PauseMusic()
	{
		audio.Pause();
	}

	public void applicationGoingBackgroundForIos() {

		print("Test Pause screen isssssssssssssssssssssssssssssssssssss----1---");

		if(Application.loadedLevelName=="Boozeguru_Game")
		{
			print("Test Pause screen isssssssssssssssssssssssssssssssssssss----2---");

			// Opens the pause menu only if the player is alive and the game is not already stopped
			// (timeScale 0).
			if(!PlayerManager.Instance.isDead && Time.timeScale!=0.0f)
			{
				print("Test Pause screen isssssssssssssssssssssssssssssssssssss---3----");

				GameplayUIManager.Instance.PauseButtonClicked();

			}

			AudioListener.pause = true;

		}

		else
		{

			print("Test Pause screen isssssssssssssssssssssssssssssssssssss---5----");
			AudioListener.pause = false;
		}

	}


	public void OnApplicationQuit() 
	{
		PlayerPrefs.SetString("BikeRideQuit","true");
	}


	/// <summary>
	/// isPause is not read, so the same branch runs on both pause and resume.
	/// </summary>
	public void OnApplicationPause(bool isPause)
	{
	
		if(Application.loadedLevelName=="Boozeguru_Game")
		{
			if(!PlayerManager.Instance.isDead && Time.timeScale!=0.0f)
			{
				 GameplayUIManager.Instance.PauseButtonClicked();
				
			}

			AudioListener.pause = true;
			
		}
		
		else
		{

			AudioListener.pause = false;
		}
	
	}
}
