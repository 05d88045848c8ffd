/*
 * Plays the menu button click so that it still sounds while the audio listener is paused or turned
 * down.
 */
using UnityEngine;

public class ButtonSoundPlayer : MonoBehaviour {

	public AudioSource mainMenuAudioSource;

	void Awake () 
	{
		mainMenuAudioSource.ignoreListenerPause = true;
		mainMenuAudioSource.ignoreListenerVolume = true;
	}
	
	public void PlaySound()
	{
		// Only the stored value "true" plays the click; a missing key or any other value stays
		// silent.
		if(PlayerPrefs.GetString("isSoundEnabled").Equals("true"))
		{
			mainMenuAudioSource.Play();
		}
	}
}
