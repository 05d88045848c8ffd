/*
 * Keeps object pools of power-ups and reads per-level power-up data from the shared Singleton
 * dictionaries. Awake publishes the component as Instance. Start makes three inactive copies of
 * each of the seven prefabs under powerUpHolder, then loads the Shield and Magnet levels.
 * GetPowerUp lends out an inactive copy for the caller to place and activate, and deactivating
 * that copy makes it free again. The detail methods turn string values from the dictionaries into
 * integers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PowerUpManager : MonoBehaviour 
{
	//	These are the power up which we use in the game right now
	public GameObject tequilaPrefab;
	public GameObject spritePrefab;
	public GameObject magnetPrefab;
	public GameObject capsDoublerPrefab;
	public GameObject bonusScorePrefab;
	public GameObject gemsPrefab;
	public GameObject shieldPrefab;
	public Transform powerUpHolder;
	
	[HideInInspector]
	public List<GameObject> tequilaPrefabList;

	[HideInInspector]
	public List<GameObject> spritePrefabList;
	
	[HideInInspector]
	public List<GameObject> capsDoublerPrefabList;
	
	[HideInInspector]
	public List<GameObject> magnetPrefabList;

	[HideInInspector]
	public List<GameObject> bonusScorePrefabList;
	
	[HideInInspector]
	public List<GameObject> gemsPrefabList;

	[HideInInspector]
	public List<GameObject> shieldPrefabList;

	
	[HideInInspector]
	public int shieldModeLevel, magnetLevel, capsDoublerModeLevel, bonusScorerModeLevel, bikeUltraModeLevel;

	/// <summary>
	/// PowerPlacer reads spawnPercent as its number of candidate spawn points and powerPercent as
	/// the number of points it finally uses.
	/// </summary>
	public int spawnPercent;
	public int powerPercent;

	public int powerupRangeToChoose;
	/// <summary>
	/// Ascending cumulative upper bounds read by MapRangeAndGetPowerupID, which needs at least
	/// seven entries.
	/// </summary>
	public int[] powerupSegregation;
	
	public enum PowerUpType
	{
		Tequila, Sprite, CapsDoubler, Magnet, BonusScore, Gems, Shield
	}

	/// <summary>
	/// Set in Awake, so other components can use it only after this component's Awake has run.
	/// </summary>
	public static PowerUpManager Instance;

	/// <summary>
	/// Fields stay zero unless GetPowerupDetails finds the matching key.
	/// </summary>
	public class PowerupDetail
	{
		public int damageValue;
		public int cost;
		public int clipCapacity;
		public int duration;
		public int numberOfShotsReq;
	}
	PowerupDetail capsDoublerDetail = new PowerupDetail();
	PowerupDetail MagnetDetail = new PowerupDetail();
	PowerupDetail bonusScoreDetail = new PowerupDetail();
	PowerupDetail gemsDetail = new PowerupDetail();
	PowerupDetail shieldDetail = new PowerupDetail();

	Singleton gameManager = Singleton.GetInstance();

	void Awake()
	{
		Instance = this;
	}
	void Start() 
	{
		GeneratePowerUps (tequilaPrefab, tequilaPrefabList, 3);
		GeneratePowerUps (spritePrefab, spritePrefabList, 3);
		GeneratePowerUps (capsDoublerPrefab, capsDoublerPrefabList, 3);
		GeneratePowerUps (magnetPrefab, magnetPrefabList, 3);
		GeneratePowerUps (bonusScorePrefab, bonusScorePrefabList, 3);
		GeneratePowerUps (gemsPrefab, gemsPrefabList, 3);
		GeneratePowerUps (shieldPrefab, shieldPrefabList, 3);

		GetCurrentLevels();
		bikeUltraModeLevel = 1;
		
	}
	
	void GeneratePowerUps(GameObject prefab, List<GameObject> toAddList, int totalNumber)
	{
		for(int i=1;i<=totalNumber;i++)
		{
			GameObject powerUp = (GameObject)Instantiate(prefab);
			toAddList.Add(powerUp);
			// Each copy is parented to powerUpHolder and deactivated at once, which marks it free
			// for GetPowerUp.
			powerUp.transform.parent = powerUpHolder;
			powerUp.SetActive(false);
		}
	}

	public GameObject GetPowerUp (PowerUpType _powerUpType)
	{			
		List<GameObject> toListSelect = null;
		switch (_powerUpType) 
		{
			case PowerUpType.Tequila:
				toListSelect = tequilaPrefabList;
				break;
			case PowerUpType.Sprite:
				toListSelect = spritePrefabList;
				break;
			case PowerUpType.CapsDoubler:	
				toListSelect = capsDoublerPrefabList;
				break;
			case PowerUpType.Magnet:	
				toListSelect = magnetPrefabList;
				break;
			case PowerUpType.BonusScore:
				toListSelect = bonusScorePrefabList;
				break;
			case PowerUpType.Gems:
				toListSelect = gemsPrefabList;
				break;
			case PowerUpType.Shield:
				toListSelect = shieldPrefabList;
				break;
				default:
				break;
		}

		// Returns the first copy not active in the hierarchy, so a copy under an inactive parent
		// also counts as free; with all three in use the result is null.
		foreach(GameObject p in toListSelect)
		{
			if(!p.activeInHierarchy)
			{
				return p;
			}
		}

		return null;
	}

	public void GetCurrentLevels ()
	{
		IDictionary powerUpgradeDetails = (IDictionary) gameManager.playerDetailsDict ["Upgrades"];
		// Upgrade levels are stored as strings, e.g. "2" gives level 2; a missing key or
		// non-numeric text makes int.Parse throw.
		shieldModeLevel = int.Parse ((string) powerUpgradeDetails ["Shield"]);
		magnetLevel = int.Parse ((string) powerUpgradeDetails ["Magnet"]);
	}

	/// <summary>
	/// Fills the caller's object from the dictionary for that type and level; keys absent from that
	/// dictionary leave the matching field unchanged.
	/// </summary>
	public void GetPowerupDetails (PowerupDetail powerupDetailObj, PowerUpType type, int levelNumber)
	{
		IDictionary powerupInternalData = GetPowerupDetailsDict(type, levelNumber);

		if(powerupInternalData.Contains("ClipCapacity"))
			powerupDetailObj.clipCapacity = int.Parse((string) powerupInternalData["ClipCapacity"]);

		if(powerupInternalData.Contains("Cost"))
			powerupDetailObj.cost = int.Parse((string) powerupInternalData["Cost"]);
 
		if(powerupInternalData.Contains("Damage"))
			powerupDetailObj.damageValue = int.Parse((string) powerupInternalData["Damage"]);
		
		if(powerupInternalData.Contains("Duration"))
			powerupDetailObj.duration = int.Parse((string) powerupInternalData["Duration"]);
		
		if(powerupInternalData.Contains("ShotsRequired"))
			powerupDetailObj.numberOfShotsReq = int.Parse((string) powerupInternalData["ShotsRequired"]);
	}

	IDictionary GetPowerupDetailsDict(PowerUpType type, int levelNumber)
	{
		string category=null;
		// Levels are keyed by text, e.g. level 3 looks up "Level3" inside the type's category
		// dictionary.
		string currentLevel = "Level"+levelNumber;
		
		switch (type) {
			case PowerUpType.Tequila:
				category = "Tequila";
				break;
			case PowerUpType.Sprite:
				category = "Sprite";
				break;
			case PowerUpType.Magnet:
				category = "Magnet";
				break;
			case PowerUpType.Gems:
				category = "Gems";
				break;
			case PowerUpType.CapsDoubler:
				category = "CapsDoubler";
				break;
			case PowerUpType.BonusScore:
				category = "BonusScore";
				break;
			case PowerUpType.Shield:
				category = "Shield";
				break;
		}
		IDictionary powerupCategoryDict = (IDictionary)gameManager.powerupDetailsDict[category];
		return (IDictionary)powerupCategoryDict[currentLevel];
	}


	public int GetDamageValue (PowerUpType type)
	{
		return GetPowerupDetailObj(type).damageValue;
	}

	public int GetClipCount (PowerUpType type)
	{
		return GetPowerupDetailObj(type).clipCapacity;
	}

	public int GetCost (PowerUpType type)
	{
		return GetPowerupDetailObj(type).cost;
	}

	public int GetDuration (PowerUpType type)
	{
		return GetPowerupDetailObj(type).duration;
	}

	/// <summary>
	/// Tequila and Sprite have no detail object here, so for them this returns null.
	/// </summary>
	PowerupDetail GetPowerupDetailObj(PowerUpType type)
	{
		PowerupDetail detailObj = null;
		switch (type) {
			case PowerUpType.Shield:
				detailObj = shieldDetail;
				break;
			case PowerUpType.Magnet:
				detailObj = MagnetDetail;
				break;
			case PowerUpType.CapsDoubler:
				detailObj = capsDoublerDetail;
				break;
			case PowerUpType.BonusScore:
				detailObj = bonusScoreDetail;
				break;
			case PowerUpType.Gems:
				detailObj = gemsDetail;
				break;
		}

		return detailObj;
	}

	/// <summary>
	/// Finds the slot whose range, from the previous bound (exclusive) to this bound (inclusive),
	/// holds chosenValue and returns its 1-based number. E.g. bounds 10, 25, 40 map 10 to 1, 11 to
	/// 2 and 40 to 3, while 0, or anything above the seventh bound, gives 0.
	/// </summary>
	public int MapRangeAndGetPowerupID(int chosenValue)
	{	
		int minVal, maxVal;
		for(int i=0;i<7;i++)
		{
			if(i==0)
				minVal = 0;
			else
				minVal = powerupSegregation[i-1];
			
			maxVal = powerupSegregation[i];
			
			if(minVal<chosenValue && chosenValue<=maxVal)
				return i+1;
		}
		return 0;
	}

}
