using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// save and load manager, handles all the apps local saved data using json and PlayerPrefs.Setstring,DataManager
/// </summary>
public class DatabaseManager : MonoBehaviour {

	public bool shouldClearSavedData = false;
	public static DatabaseManager Instance;
	public string playerDetailsKey = "PlayerGameDetails";
	public string savedDetailsKey = "SavedGameDetails";
	Singleton gameManager  = Singleton.GetInstance();
	void Awake()
	{
		// Only the first instance survives across scene loads; any later copy destroys itself
		// before it touches saved data.
		if(Instance == null)
		{
			Instance = this;
		}
		else if(Instance != this)
		{	
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(this);
		// When set, every PlayerPrefs key is wiped, not only the two keys this class uses.
		if(shouldClearSavedData)
			PlayerPrefs.DeleteAll();
		// This has to run before the tournament end time is set, because the loads here fill the
		// singleton's dictionaries.
		InitializeSaveAndLoadManager();

		// The end time is measured from the device clock at startup, so it moves with each launch
		// and with changes to the device time.
		gameManager.tournamentEndTime = System.DateTime.Now.AddSeconds(gameManager.tournamentRemainingSecond);


	}
	// Use this for initialization
	void InitializeSaveAndLoadManager () {
		string storedJson = PlayerPrefs.GetString(playerDetailsKey);
		// Defaults are only written when the key is missing or empty; after that the stored string
		// is always what gets loaded.
		if(string.IsNullOrEmpty(storedJson))
		{
			CreateDefaultPlayerDetails();
		}
		LoadPlayerDetails();


		 storedJson = PlayerPrefs.GetString(savedDetailsKey);
		
		if(string.IsNullOrEmpty(storedJson))
		{
			CreateDefaultSavedGameDetail();
		}
		LoadSavedGameDetail();

		// Powerup details are read from the resource on every launch and never stored in
		// PlayerPrefs.
		CreatePowerupDetails();



	}
	/// <summary>
	/// Creates the default player details from json saved in Resources/GameDetails/PlayerDetails.json convert the json into key and value pair and saves in playerpref in string format
	/// </summary>
	public void CreateDefaultPlayerDetails()
	{
		string playerDetailstString = string.Empty;
		TextAsset jsonAsset = Resources.Load("GameDetails/PlayerDetails",typeof(TextAsset)) as TextAsset;
		// Throws if the resource is missing, because the as cast then yields null.
		playerDetailstString = jsonAsset.text;
		PlayerPrefs.SetString(playerDetailsKey,playerDetailstString);
	}

	/// <summary>
	/// Loads the player details, stored in playerpref as defined by playerDetailsKey in the form of key and value pair
	/// </summary>
	public void LoadPlayerDetails()
	{
		string playerDetailstString = string.Empty;
		playerDetailstString = PlayerPrefs.GetString(playerDetailsKey);
		// The cast assumes the stored JSON has an object at its top level; an array or a plain
		// value would fail here.
		gameManager.playerDetailsDict = (IDictionary)Json.Deserialize(playerDetailstString) ;
	}
	
	/// <summary>
	/// Creates the default saved game detail, create DefaultSaveGameDetails.json from Assets/LevelDetails.cs/JsonExtensions.cs keep the file in Resources/GameDetails/DefaultSaveGameDetails.json convert the json into key and value pair and saves in playerpref in string format
	/// </summary>
	void CreateDefaultSavedGameDetail()
	{
		string savedGameDetailstString = string.Empty;
		TextAsset jsonAsset = Resources.Load("GameDetails/DefaultSaveGameDetails",typeof(TextAsset)) as TextAsset;
		savedGameDetailstString = jsonAsset.text;
		PlayerPrefs.SetString(savedDetailsKey,savedGameDetailstString);
	}
	/// <summary>
	/// Loads the saved game detail  stored in playerpref as defined by savedDetailsKey in the form of key and value pair
	/// </summary>
	public void LoadSavedGameDetail()
	{
		string storedJson = PlayerPrefs.GetString(savedDetailsKey);
        gameManager.savedGameDetail = (IDictionary)Json.Deserialize(storedJson);
	}


	/// <summary>
	/// Resets the saved game detail to default, deletes playerpref saved under key savedDetailsKey then create the default file and then loads the updated one
	/// </summary>
	public void ResetSavedGameDetailToDefault()
	{
		// Removing the key first and then writing the default means the saved state ends up as the
		// default file's text.
		PlayerPrefs.DeleteKey(savedDetailsKey);
	
		CreateDefaultSavedGameDetail();
		LoadSavedGameDetail();
	}

	/// <summary>
	/// Creates the powerup details, loads powerup details from json stored in Resources/GameDetails/PowerupDetails convert the json into key and value pair and saves in playerpref in string format
	/// </summary>
	private void CreatePowerupDetails()
	{
		string powerupDetailsString = string.Empty;
		TextAsset jsonAsset = Resources.Load("GameDetails/PowerupDetails",typeof(TextAsset)) as TextAsset;
		powerupDetailsString = jsonAsset.text;
        gameManager.powerupDetailsDict = (IDictionary)Json.Deserialize(powerupDetailsString);
		
	}

    /// <summary>
    /// Saves the locally stored data, sets the player pref of keystostore to stringtostore
    /// </summary>
    /// <param name='keyToStore'>
    /// Key to store.
    /// </param>
    /// <param name='stringToStore'>
    /// String to store.
    /// </param>
    public void SaveData(string keyToStore, string stringToStore)
    {
        PlayerPrefs.SetString(keyToStore, stringToStore);
    }
	
}
