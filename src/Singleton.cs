/*
 * Holds game-wide state as plain fields on one lazily created object, shared by every caller of
 * GetInstance. Also holds a generic base class that keeps one MonoBehaviour alive across scene
 * loads. Components such as PowerUpManager and PowerPlacer keep a reference to the shared object
 * and read dictionaries like playerDetailsDict and powerupDetailsDict from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Singleton
{
	public static Singleton Instance = null; 
	/// <summary>
	/// Creates the object on the first call and returns that same object afterwards; since Instance
	/// is public, assigning to it directly changes what later calls return.
	/// </summary>
	public static Singleton GetInstance() {
		if (Instance == null) {
				Instance = new Singleton ();
		}
		return Instance;
	}

	public IDictionary localizationMainDict;
	public IDictionary currentDeviceLanguageDict;
	/// <summary>
	/// Its "Upgrades" entry maps power-up names to level strings, as PowerUpManager reads them.
	/// </summary>
	public IDictionary playerDetailsDict;
	/// <summary>
	/// Maps a category name to a dictionary keyed by "Level" plus the level number.
	/// </summary>
	public IDictionary powerupDetailsDict;
	public IDictionary savedGameDetail;
	public IDictionary thiefDetailsDict;
	public IDictionary upgradeNcoinsDetailsDict;
	public bool shouldRestoreGame = false;
	public bool shouldPauseGame = false;
	public string characterSelected;
	public int shieldDurationValue, magnetDurationValue, bonusScoreValue, capsDoublerDurationValue, spritesDurationValue, tequilaDurationValue, ultraDurationValue;
	public int selectedCharacterNum= 1;
	public Texture2D screenShot;
	public double tournamentRemainingSecond = 60;
	public System.DateTime tournamentEndTime;
	public bool bikeAnimPlaying = false;
	public bool tequilaAnimPlaying = false;
	public bool sideViewAnimPlaying = false;
	public bool sideViewBikeAnimPlaying = false;
	public bool isSpirintShotAnimPlaying = false;
	public bool tequilaCollectedSecTime = false;
	public bool fifteenDaysCompleted = true;
	public bool gameplayScreenToLoseScreen = true;
	public bool isTutorialCap = true;
	public bool isTutorialGameStart = true;
	public int tutorialStatusValue = 1;
	public int showAds = 1;
	public bool isTutorialLeftNRight = false;
	public bool isTutorialUp = false;
	public bool isTutorialDown = false;
	public bool isTutorialBike = false;
	public bool isTutorialBikeWheeli = false;
	public bool isTutorialGoodPowerUp = false;
	public bool isTutorialBadPowerUp = false;
	public bool isTutorialBadPowerUpTequila = false;
	public int tutorialReviveNPlayValue = 0;
	public int tutorialUpJumpValue = 0;
	public int tutorialDownSlideValue = 0;
}

/// <summary>
/// Generic persistent singleton: Instance gives the live T, finding it in the scene or making an
/// object for it on first use, and keeps it across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				// Applied to a found instance as well as a created one, and only on the access
				// that caches it.
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}
}
