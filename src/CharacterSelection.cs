/*
 * Runs the character shop screen from the shared playerDetailsDict, where coins and character
 * entries are stored as strings. On enable it shows the coin balance and the cost of the current
 * selection. Choosing a card loads that character's details, and if the character is unlocked it
 * records selectedCharacterNum and saves the dictionary as JSON through DatabaseManager. Buying
 * deducts the cost, marks the character unlocked, saves and selects it, or opens a pop-up when
 * coins fall short.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using UnityEngine.UI;

public class CharacterSelection : MonoBehaviour {

	public enum CharacterTypes {		
		Character1,
		Character2,
		Character3,
		Character4,
		Character5,
	};


	public Image imageColor;
	public Text buyText;
	public Text playerCost;
	public Text playerName;
	public GameObject buyButtonPopUp;
	public GameObject lockImage;
	
	[HideInInspector]	public string characterKey;
	[HideInInspector]	public string characterValue ;
	[HideInInspector]	public string characterName ;
	[HideInInspector]	public string characterCost ;
	[HideInInspector]	public string characterLockChecking ;

	[HideInInspector]	public string characterNameValue ;
	[HideInInspector]	public int characterCostValue ;
	[HideInInspector]	public string characterLockStatusValue ;

	[HideInInspector] private int playerCoins;
	public Text coins;

	public static CharacterSelection Instance;
	public CharacterTypes currentSelection;

	public bool clearPlayerPrefs = false;
	Singleton gameManager = Singleton.GetInstance();


	void Awake() {
		Instance = this;
	}

	void OnEnable()
	{
		UpdateCoins();
		LoadCharacterDetails(currentSelection);
	}

	void UpdateCoins(){
		// Coins are stored as a string, and int.Parse throws if the value is not numeric.
		playerCoins = int.Parse((string)gameManager.playerDetailsDict["Coins"]);
		coins.text = playerCoins.ToString();
	}

	/// <summary>
	/// Reads a character's name, cost and lock status from the saved Characters entries.
	/// </summary>
	void LoadCharacterDetails(CharacterTypes character)
	{
		// Entries are keyed by the enum name, such as Character3, and hold Name, Cost and IsLocked
		// as strings.
		IDictionary details = (IDictionary)((IDictionary)gameManager.playerDetailsDict["Characters"])[character.ToString()];
		characterNameValue = (string)details["Name"];
		characterCostValue = int.Parse((string)details["Cost"]);
		characterLockStatusValue = (string)details["IsLocked"];
		playerCost.text = characterCostValue.ToString();
	}

	private void SaveCharacterSelected(int value)
	{
		Singleton.Instance.playerDetailsDict["CharacterSelectedMesh"] = value.ToString();
		string jsonData = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey, jsonData);
	}

	

	#region ChaacterChanging
	
	public void CharacterSelecting(int index) 
	{	
		// The index is 1-based: 3 loads Character3. An unlocked character stores the index minus
		// one as selectedCharacterNum, the same number BuyCharacterSelection derives from the
		// enum.
		LoadCharacterDetails((CharacterTypes)(index - 1));
		switch (index) 
		{
		case 1:
			currentSelection = CharacterTypes.Character1;
			playerName.text = characterNameValue.ToString();
			// Unlocked means the literal string False, which is also what a purchase writes.
			if( characterLockStatusValue == "False" )
			{	
				gameManager.selectedCharacterNum = 0;
				BuyNLockButtonDisable();
				SaveCharacterSelected(gameManager.selectedCharacterNum);
			}
			else{
				buyText.text = "USE"; 
			}
			break;

		case 2:
			currentSelection = CharacterTypes.Character2;
			playerName.text = characterNameValue.ToString();
			if( characterLockStatusValue == "False" )
			{	
				gameManager.selectedCharacterNum = 1;
				BuyNLockButtonDisable();
				SaveCharacterSelected(gameManager.selectedCharacterNum);
			}
			break;

		case 3:
			currentSelection = CharacterTypes.Character3;
			if( characterLockStatusValue == "False" )
			{	
				BuyNLockButtonDisable();
				gameManager.selectedCharacterNum = 2;
				SaveCharacterSelected(gameManager.selectedCharacterNum);
			}
			break;
		case 4:
			currentSelection = CharacterTypes.Character4;
			if( characterLockStatusValue == "False" )
			{	
				gameManager.selectedCharacterNum = 3;
				BuyNLockButtonDisable();
				SaveCharacterSelected(gameManager.selectedCharacterNum);
			}
			break;

		case 5:
			Debug.Log ("Character 5 Called");
			currentSelection = CharacterTypes.Character5;
			if( characterLockStatusValue == "False" )
			{	
				gameManager.selectedCharacterNum = 4;
				SaveCharacterSelected(gameManager.selectedCharacterNum);
				BuyNLockButtonDisable();
			}

			break;

		}
	}
	#endregion

	public void BuyCharacterSelection()
	{	
		// Coins must exceed the cost, so a balance equal to it opens the pop-up. With a cost of
		// 500, a balance of 500 fails and 501 succeeds, leaving 1 coin.
		if (playerCoins > characterCostValue) 
		{
			characterLockStatusValue = "False";
			// The nested character entry is changed in place, so the serialization below includes
			// the unlock.
			IDictionary Characters = (IDictionary)Singleton.Instance.playerDetailsDict["Characters"];
			IDictionary characterDetails = (IDictionary)Characters[currentSelection.ToString()];
			characterDetails["IsLocked"] = characterLockStatusValue;
			
			playerCoins -= characterCostValue;

			gameManager.playerDetailsDict["Coins"] = playerCoins.ToString();
			// Both saving calls serialize the whole dictionary, and UpdateCoins between them
			// re-reads the new balance for display.
			UpdateCoinsInDict();
			UpdateCoins();
			UpdateCharacterStateInDict();
			BuyNLockButtonDisable();
			gameManager.selectedCharacterNum = (int)currentSelection;
			SaveCharacterSelected(gameManager.selectedCharacterNum);
		}
		else
		{
			buyButtonPopUp.SetActive(true);
		}
	}

		public void UpdateCoinsInDict() {
		string jsonData = MiniJSON.Json.Serialize (Singleton.Instance.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey, jsonData);
	}

	public void BuyNLockButtonDisable()
	{
		playerCost.text = " "; 		
	}
	/// <summary>
	/// Saves the dictionary, flushes PlayerPrefs, then replaces the live dictionary with a copy
	/// deserialized from the saved JSON. Any references to the old nested entries no longer point
	/// into it.
	/// </summary>
	public void UpdateCharacterStateInDict() {
		string jsonData = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey, jsonData);
		PlayerPrefs.Save ();
		
		Singleton.Instance.playerDetailsDict = MiniJSON.Json.Deserialize(jsonData) as IDictionary;
	}
	
	/// <summary>
	/// Opens the store screen on its coins tab.
	/// </summary>
	public void LinkToStore(){
		MainMenuUIManager.Instance.storeScreen.SetActive (true);
		MainMenuUIManager.Instance.coinsSection = 1;
		StoreUIManager.Instance.upgradeContent.SetActive (false);
		StoreUIManager.Instance.coinsContent.SetActive (true);
	}
	public void ClosePopUp()
	{
		buyButtonPopUp.SetActive (false);
	}
}
