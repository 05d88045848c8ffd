/*
 * Drives a two-character selection screen that swaps between a boy and a female model. Start reads
 * the saved choice from the shared singleton's player details and shows that model. Each arrow
 * press then flips a PlayerPrefs flag and shows the other model. Each selection toggles the models
 * and the arrow buttons, sets the arrow animator's bools and moves the models with iTween. It then
 * writes the choice back to the singleton and its dictionary and saves the whole dictionary as
 * JSON through DatabaseManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class RonnieController : MonoBehaviour {
	
	private Singleton gameManager = Singleton.GetInstance();

	private int  nextIndex = 0;
	private string currentChar = string.Empty;
	/// <summary>
	/// Never assigned in this class, so every iTween move below is given a duration of 0.
	/// </summary>
	private float moveTime = 0;
	public float speed;


	
	public GameObject PlayerBatch;
	public List<GameObject> playerList;

	public Transform spawnPointLeft;
	public Transform spawnPointCenter;
	public Transform spawnPointRight;
	public Transform spawnPointTest;

	public GameObject nextBtn;
	public GameObject previousBtn;

	public GameObject selectionGameObject;
	public GameObject maleCharacter;
	public GameObject femaleCharacter;

	public Animator playerSelectionArrowAnimator;

	string selectedCharacter;

	public GameObject twistModel;
	Vector3 leftSetAngle= new Vector3(-90f, 0f, 0f);
	Vector3 rightSetAngle= new Vector3(-90f, 180f, 0f);
	public float speedFact;
	SideSelection sideSelection = SideSelection.None;

	private enum SideSelection
	{
		None,
		Left,
		Right
	}

	void Start () {
		// Expects the dictionary to hold a string under "SelectedCharacter" before Start runs; a
		// non-string value makes the cast throw.
		gameManager.characterSelected = (string) gameManager.playerDetailsDict["SelectedCharacter"];

		// Any value other than "Boy" falls through to the female selection. The next press of
		// the arrows switches away from the character shown.
		PlayerPrefs.SetString("isCharacter", gameManager.characterSelected == "Boy" ? "true" : "false");
		if(gameManager.characterSelected == "Boy"){
			SelectMaleCharacter();
		} else{

			SelectFemaleCharacter();


		}
	
	}

	/// <summary>
	/// Re-syncs the arrow animator with the current choice whenever the object is re-enabled,
	/// touching the bools only when the matching one is not already set.
	/// </summary>
	public void OnEnable(){

		print ("Onenable ------->character");
		if(gameManager.characterSelected == "Boy"){
			if(!playerSelectionArrowAnimator.GetBool("maleenable")){
				playerSelectionArrowAnimator.SetBool("femaleenable",false);
				playerSelectionArrowAnimator.SetBool("maleenable",true);
			}
		} else{
			if(!playerSelectionArrowAnimator.GetBool("femaleenable") ){
				playerSelectionArrowAnimator.SetBool("maleenable",false);
				playerSelectionArrowAnimator.SetBool("femaleenable",true);
			}
		}
	}
	void Update () {

	
	}

	/// <summary>
	/// A missing flag is seeded as "true", so a press with no saved flag shows the female.
	/// </summary>
	public void NextNPreviousButtonPressed()
	{

		if(!PlayerPrefs.HasKey("isCharacter")){
			PlayerPrefs.SetString("isCharacter","true");
		}
		if(PlayerPrefs.GetString("isCharacter")=="true"){
			PlayerPrefs.SetString("isCharacter","false");
			Debug.Log("Call Female");
			SelectFemaleCharacter();
		} else{
			PlayerPrefs.SetString("isCharacter","true");
			Debug.Log("Call Male");
			SelectMaleCharacter();
		}
	}

	void TwistBtnModel(){
		
	}
	public void SelectCharBtn(){

	}

	public void SelectMaleCharacter()
	{
		Debug.Log("Male");
		nextBtn.SetActive(true);
		previousBtn.SetActive(false);
		maleCharacter.SetActive(true);
		femaleCharacter.SetActive(false);

		playerSelectionArrowAnimator.SetBool("femaleenable",false);
		playerSelectionArrowAnimator.SetBool("maleenable",true);


		// The model that is not chosen goes to the right spawn point here and to the left one in
		// the female path, while the chosen one always moves to the centre.
		iTween.MoveTo(femaleCharacter, spawnPointRight.position, moveTime);

		iTween.MoveTo(maleCharacter, spawnPointCenter.position, moveTime);

		gameManager.characterSelected = "Boy";
		// Both the singleton field and the dictionary entry are updated so that a later Start
		// restores this choice.
		gameManager.playerDetailsDict["SelectedCharacter"] = gameManager.characterSelected;
		
		UpdateSelectedCharacterInDict();

	}

	public void SelectFemaleCharacter()
	{
		Debug.Log("Female");
		previousBtn.SetActive(true);
		nextBtn.SetActive(false);
		maleCharacter.SetActive(false);
		femaleCharacter.SetActive(true);

		playerSelectionArrowAnimator.StopPlayback();

		playerSelectionArrowAnimator.SetBool("maleenable",false);
		playerSelectionArrowAnimator.SetBool("femaleenable",true);

		iTween.MoveTo(maleCharacter, spawnPointLeft.position, moveTime);
		iTween.MoveTo(femaleCharacter, spawnPointCenter.position, moveTime);


		
		gameManager.characterSelected = "Female";
		gameManager.playerDetailsDict["SelectedCharacter"] = gameManager.characterSelected;
		
		UpdateSelectedCharacterInDict();
	}
	public void UpdateSelectedCharacterInDict()
	{
		// Saves the entire player-details dictionary, so any other unsaved changes in it are
		// written too.
		string jsonString = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);
		
		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,jsonString);
	}

}
