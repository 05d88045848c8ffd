/*
 * Plays thief clips by name on one AudioSource by swapping its clip, so each new clip cuts off the
 * one before it.
 */
using UnityEngine;

public class ThiefSoundManager : MonoBehaviour 
{
	
	public AudioClip takingDamageSound;
	public AudioClip deathSound;
	public AudioClip shootSound;

	
	void Awake()
	{
	
	}
	
	public void PlaySound(string sound)
	{
		switch (sound) {
			
		case "takingDamageSound":
			
			if (takingDamageSound != null) {
				
				// A damage sound already playing is left to finish rather than restarted, so rapid
				// hits don't retrigger it.
				if(audio.clip==takingDamageSound && audio.isPlaying){
					
					return;
					
				}else{
				
				 audio.clip = takingDamageSound;
				 audio.Play ();
				}

			   }
				
			break;
			
		case "deathSound":
			
			if (deathSound != null) {
				
				// Death and shoot sounds always restart, even over the same clip.
				audio.clip = deathSound;
				audio.Play ();
			}
			
			break;
			
		case "shootSound":
			
			if (shootSound != null) {
				
				audio.clip = shootSound;
				audio.Play ();
			}
			
			break;

		}
	
	}
}
