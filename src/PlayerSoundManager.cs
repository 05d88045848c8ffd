/*
 * Holds the player's sound effects and plays them through one AudioSource, either by name in
 * PlaySound or through dedicated methods. PlayOneShot sounds overlap freely. Looping sounds (rain,
 * bike ride, drunk laugh) and the bike-mount clip share audio.clip, so starting one replaces
 * another, and each Stop method stops whatever the source is playing. Gendered clips are chosen by
 * GameplayUIManager's playerSexSelection. Awake exposes the component as a static Instance and
 * starts a thunder loop that reads PlayerManager state.
 */
using UnityEngine;
using System.Collections;

public class PlayerSoundManager : MonoBehaviour 
{

	public AudioClip runningSound;
	public AudioClip bikeRideSound;
	public AudioClip slidingSound;
	
	public AudioClip jumpSoundBoy;
	public AudioClip jumpSoundLady;
	
	public AudioClip obstacleHittingSound;
	
	public AudioClip fallingSoundBoy;
	public AudioClip fallingSoundLady;
	
	public AudioClip switchLaneSound;
	public AudioClip powerUpCrateBreakingSound;
	public AudioClip gemsCollectionSound;
	public AudioClip BikeWheelingCollectionSound;
	public AudioClip BikeColideWithObstacle;
	public AudioClip coinCollectionSound;

	public AudioClip carPassSound;
	public AudioClip carHornSound;
	public AudioClip carHornSound1;

	public AudioClip busPassSound1;
	public AudioClip busPassSound2;
	public AudioClip busPassSound3;
	public AudioClip busPassSound4;

	public AudioClip autoPassSound;
	public AudioClip autoPassSound1;

	public AudioClip bikeGetReStartSound;
	public AudioClip PlayerPantingSound;
	public AudioClip rainSound;
	public AudioClip thunderSound;

	public AudioClip yeahSound_Male;
	public AudioClip yeahSound_Female;
	public AudioClip PlayerIntroSound;

	//Cocktail Sounds

	public AudioClip ladyDrunkLaughSound;
	public AudioClip boyDrunkLaughSound;
	public AudioClip boyGettingBikeSound;
	public AudioClip ladyGettingBikeSound;
	
	public AudioClip badItemHadSound;
	/// <summary>
	/// Set in Awake to the latest instance to wake. Other scripts call through this, so it is null
	/// until some PlayerSoundManager has awakened.
	/// </summary>
	public static PlayerSoundManager Instance;
	public enum PlayerSex
	{ 

		Female,Boy
	};
	[HideInInspector]public float footStepInterval = 0.8f;
	

	void Awake()
	{
		Instance=this;

		// The saved sound setting drives global listener volume. With no saved key, the volume is
		// left unchanged.
		if(PlayerPrefs.HasKey("isSoundEnabled"))
		{
			if(PlayerPrefs.GetString("isSoundEnabled")=="true")
			{
				AudioListener.volume=1.0f;
			}
			else
			{
				AudioListener.volume=0.0f;
			}
		}

		StartCoroutine("Thunder");
	}

	/// <summary>
	/// Runs for the object's lifetime. While raining and alive it tries thunder every 5 seconds,
	/// and PlaySound plays it only half the time. Otherwise it rechecks each frame.
	/// </summary>
	IEnumerator Thunder()
	{

		while(true)
		{
			if(!PlayerManager.Instance.isDead && PlayerManager.Instance.isRain)
			{
				PlaySound("thunderSound");
				yield return new WaitForSeconds(5.0f);
			}else
			{
				yield return null;
			}
		}
	}

	/// <summary>
	/// Maps a sound name to a clip. Several cases gate on RandomSelection()==1, so each call has
	/// only a 1-in-2 chance of sound.
	/// </summary>
	public void PlaySound(string sound)
	{

		switch (sound)
		{

		case "PlayerPantingSound":
		{
			break;
		}

		case "PlayerIntroSound":
		{
			if(PlayerIntroSound != null)
			{
				audio.PlayOneShot(PlayerIntroSound);
			}
			break;
		}

		case "thunderSound":

			if(RandomSelection()==1 && thunderSound!=null)
			{
				audio.PlayOneShot(thunderSound);
			}

			break;

		case "slidingSound":
			
			if(RandomSelection()==1 && slidingSound!=null)
			{
				audio.PlayOneShot(slidingSound);
			}
			
			break;
			
		case "jumpSound":
			
			// Only "Boy" and "Female" match. Any other selection plays no jump sound.
			switch (GameplayUIManager.Instance.playerSexSelection)
			{
			case "Boy":

				if(jumpSoundBoy != null)
				{
				    audio.PlayOneShot(jumpSoundBoy);
				}

				break;

			case "Female":

				if(jumpSoundLady != null)
				{
				    audio.PlayOneShot(jumpSoundLady);
				}

				break;
			}
			
			
			break;
		
		case "obstacleHittingSound":
			
			if(RandomSelection() == 1 && obstacleHittingSound!=null)
			{
				audio.PlayOneShot(obstacleHittingSound);
			}
			
			break;
			
		// Uses the same falling clips as "fallingSound", so both names sound identical.
		case "defeatedSound":
			
			switch (GameplayUIManager.Instance.playerSexSelection)
			{
			case "Boy":

				if(fallingSoundBoy != null)
				{
				   audio.PlayOneShot(fallingSoundBoy);
				}

				break;

			case "Female":

				if(fallingSoundLady != null)
				{
				    audio.PlayOneShot(fallingSoundLady);
				}

				break;
			}
			
			
			break;
			
		case "fallingSound":
			
			switch (GameplayUIManager.Instance.playerSexSelection)
			{
			case "Boy":

				if(fallingSoundBoy != null)
				{
				   audio.PlayOneShot(fallingSoundBoy);
				}

				break;

			case "Female":

				if(fallingSoundLady != null)
				{
				   audio.PlayOneShot(fallingSoundLady);
				}

				break;

			}
			
			
			break;
			
		case "yeahSound":
			
			switch (GameplayUIManager.Instance.playerSexSelection)
			{
			case "Boy":
				
				if(yeahSound_Male != null)
				{
					audio.PlayOneShot(yeahSound_Male);
				}
				
				break;
				
			case "Female":
				
				if(yeahSound_Female != null)
				{
					audio.PlayOneShot(yeahSound_Female);
				}
				
				break;
			}
			
			
			break;
			
		case "switchLaneSound":
			
			if(switchLaneSound != null)
			{
				audio.PlayOneShot(switchLaneSound);
			}
			
			break;
			
		case "powerUpCrateBreakingSound":
			
			if(powerUpCrateBreakingSound != null)
			{
				audio.PlayOneShot(powerUpCrateBreakingSound);
			}
			
			break;
			
		case "BikeWheelingSound":

			if(BikeWheelingCollectionSound != null)
			{
				audio.PlayOneShot(BikeWheelingCollectionSound);
			}
			
			break;
			
		case "BikeColideWithObstacle":
			
			if(BikeColideWithObstacle != null)
			{
				audio.PlayOneShot(BikeColideWithObstacle);
			}
			
			break;
			
		case "BikeGetSound":
			
			if(bikeGetReStartSound != null)
			{
				audio.PlayOneShot(bikeGetReStartSound);
			}
			
			break;
			
		case "coinCollectionSound":
			
			if(coinCollectionSound != null)
			{
				// The source volume stays at 0.5 for every later clip too, because nothing here
				// sets it back.
				audio.volume=0.5f;
				audio.PlayOneShot(coinCollectionSound);
			}
			
			break;
			
		case "GemsSound":
			
			if(gemsCollectionSound != null)
			{
				audio.PlayOneShot(gemsCollectionSound);
			}
			
			break;

		case "CarPassSound":

			// With the single &, both sides are evaluated, so RandomSelection runs even when
			// carPassSound is null. Random.Range(1,4) on ints excludes 4, giving 1, 2 or 3, one
			// per clip.
			if(carPassSound!=null & RandomSelection()==1)
			{

				int random = Random.Range(1,4);


				switch (random) {

				case 1:

				  audio.PlayOneShot(carPassSound);

				  break;

				case 2:

				  audio.PlayOneShot(carHornSound);

				  break;

				case 3: 
			
					audio.PlayOneShot(carHornSound1);
			
				  break;
				}
				

			}

			break;

		case "AutoPassSound":
			
			// AutoRandomSelection returns 1 to 4, so an auto sound plays on only 1 call in 4.
			// Range(1,3) then picks one of the two auto clips.
			if(autoPassSound!=null && AutoRandomSelection()==1)
			{
				audio.volume=0.5f;

				int random = Random.Range(1,3);


				switch (random) {
				
				case 1:
				
					audio.PlayOneShot(autoPassSound);
				
					break;
				
				case 2:
				
					audio.PlayOneShot(autoPassSound1);
				
					break;

				}
				
			}
			
			break;

		case "BusPassSound":

		    if(RandomSelection() == 1)
			{
				// Range(1,5) yields 1 to 4, one value per bus clip.
				int random = Random.Range(1,5);

				
				switch (random) {
					
				case 1:
					
					audio.PlayOneShot(busPassSound1);
					
					break;
					
				case 2:
				
					audio.PlayOneShot(busPassSound2);
				
					break;
					
				case 3:
				
					audio.PlayOneShot(busPassSound3);
				
					break;

				case 4: 
						
						audio.PlayOneShot(busPassSound4);
						
					break;
				}


			}

			break;


		}
	
	}

	/// <summary>
	/// The 0.3-second wait lets badItemHadSound start before the looping laugh takes over the
	/// source.
	/// </summary>
	IEnumerator GirlDrunkSoundEnableNOW()
	{
		yield return new WaitForSeconds(0.3f);
		audio.clip = ladyDrunkLaughSound;
		audio.loop = true;
		audio.Play();
	}

	/// <summary>
	/// Plays the bad-item sound at once and then starts the delayed looping laugh.
	/// GirlDrunkSoundDisable stops it.
	/// </summary>
	public void GirlDrunkSoundEnable()
	{
		audio.PlayOneShot(badItemHadSound);
		StartCoroutine("GirlDrunkSoundEnableNOW");
	}

	/// <summary>
	/// Setting the clip first means Stop halts the laugh, but it halts any looping sound on the
	/// shared source.
	/// </summary>
	public void GirlDrunkSoundDisable()
	{

		audio.clip = ladyDrunkLaughSound;
		audio.Stop();
	}


	IEnumerator BoyDrunkSoundEnableNOW()
	{
		yield return new WaitForSeconds(0.3f);
		audio.clip = boyDrunkLaughSound;
		audio.loop = true;
		audio.Play();
	}

	public void BoyDrunkSoundEnable()
	{
		audio.PlayOneShot(badItemHadSound);

		StartCoroutine("BoyDrunkSoundEnableNOW");
	}
	
	public void BoyDrunkSoundDisable()
	{
		audio.clip = boyDrunkLaughSound;
		audio.Stop();
	}


	/// <summary>
	/// Plays once (loop off), replacing any looping clip such as rain or the bike ride.
	/// </summary>
	public void BoyGettingOnBike()
	{
		print ("Boy Bike Sound enable---------------------->");
		audio.clip = boyGettingBikeSound;
		audio.loop=false;
		audio.Play();
	}

	public void BoyGettingOffBike()
	{
		print ("Boy Bike Sound disable---------------------->");
		audio.clip = boyGettingBikeSound;
		audio.Stop();
	}

	public void GirlGettingOnBike()
	{
		print ("Girl Bike Sound enable---------------------->");
		audio.clip = ladyGettingBikeSound;
		audio.loop=false;
		audio.Play();
	}
	
	public void GirlGettingOffBike()
	{
		print ("Girl Bike Sound disable---------------------->");
		audio.clip = ladyGettingBikeSound;
		audio.Stop();
	}

	/// <summary>
	/// Loops until RainSoundDisable or any other method that replaces audio.clip.
	/// </summary>
	public void RainSoundEnable()
	{
		audio.clip=rainSound;
		audio.loop=true;
		audio.Play();
	}

	public void RainSoundDisable()
	{
		audio.clip = rainSound;
		audio.Stop();
	}

	public void PlayBikeRidingSound()
	{
		audio.clip = bikeRideSound;
		audio.loop=true;
		audio.Play();
	}

	public void StopBikeRidingSound()
	{
		audio.clip = bikeRideSound;
		audio.Stop();
	}

	/// <summary>
	/// Integer Random.Range excludes the max, so this returns 1 or 2 and ==1 is a 50% chance.
	/// </summary>
	public  int RandomSelection()
	{
		return Random.Range(1,3);
	}

	/// <summary>
	/// Returns 1 to 4, so ==1 is a 25% chance.
	/// </summary>
	public  int AutoRandomSelection()
	{
		return Random.Range(1,5);
	}
	public void PlayRunningSound()
	{
		
	}


}
