/*
 * Plays weapon and power-up clips on this object's AudioSource, chosen by a name string the caller
 * passes. PlayOneShot lets several shots overlap on the one source. A null clip or an unknown name
 * plays nothing.
 */
using UnityEngine;

public class BulletSoundManager : MonoBehaviour 
{

	public AudioClip powerShootBarFullSound;
	public AudioClip powerShotSound;
	public AudioClip bazookaShotSound;
	public AudioClip fireBallShotSound;
	public AudioClip fireMagnumSound;
	public AudioClip invincibleMusic;
	public AudioClip laBlastSound;

	void Awake()
	{
	
	}

	public void PlaySound(string sound)
	{
		// Each case string must match the clip field name exactly. Any other string matches no
		// case and returns without sound or error.
		switch (sound) {

		case "powerShootBarFullSound":

			if (powerShootBarFullSound != null) {

				audio.PlayOneShot (powerShootBarFullSound);

			}

			break;

		case "powerShotSound":

			if (powerShotSound != null) {

				audio.PlayOneShot (powerShotSound);

			}

			break;
		

		case "bazookaShotSound":

			if (bazookaShotSound != null) {

				audio.PlayOneShot (bazookaShotSound);

			}

			break;

		case "fireBallShotSound":

			if (fireBallShotSound != null) {

				audio.PlayOneShot (fireBallShotSound);

			}

			break;

		case "fireMagnumSound":

			if (fireMagnumSound != null) {

				audio.PlayOneShot (fireMagnumSound);

			}

			break;


		case "invincibleMusic":

			if (invincibleMusic != null) {

				audio.PlayOneShot (invincibleMusic);

			}

			break;

		case "laBlastSound":

			if (laBlastSound != null) {

				audio.PlayOneShot (laBlastSound);

			}

			break;
		}
	}

	/// <summary>
	/// Calls Stop on the same AudioSource that PlaySound uses.
	/// </summary>
	public void StopSound()
	{
		audio.Stop();
	}
}
