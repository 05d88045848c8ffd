/*
 * Runs the save-checkpoint popup. Opening it plays the intro animations and reloads the coin
 * count. Either answer plays the reverse animations and then disables both animators. Yes also
 * saves game details through PlayerManager, deducts the checkpoint cost from the coins in the
 * shared player-details dictionary and saves that dictionary as JSON.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SavePointUIManager : MonoBehaviour 
{

	private Singleton gameManager = Singleton.GetInstance();

	
	//PlayerDetails 
	int playerCurrentCoinCount =0;
	/// <summary>
	/// Copied once from PauseUIManager's static cost when the component is created.
	/// </summary>
	int saveCheckpointsCoins =PauseUIManager.SaveCheckpointCost;

	//Save chekcpoint ui 
	public GameObject glowImage;
	public Text saveCheckpointsCoinsText;
	public GameObject background;
	public GameObject popUpContents;

	void OnEnable()
	{
		UpdateCoinsInUI();
		glowImage.SetActive(true);
		background.transform.GetComponent<Animator>().enabled = true;
		background.transform.GetComponent<Animator>().Play("Anim_GamePause_BG");

		popUpContents.transform.GetComponent<Animator>().enabled = true;
		popUpContents.transform.GetComponent<Animator>().Play("Anim_PopUp_SaveCheckpoint");
	}
	public void SaveCheckpointYesButtonClicked()
	{
		PlayerManager.Instance.SaveGameDetails();
		UpdateCoinsInDict();

		background.transform.GetComponent<Animator>().Play("Anim_GamePause_BG_Rev");
		popUpContents.transform.GetComponent<Animator>().Play("Anim_PopUp_SaveCheckpoint_Rev");

		StartCoroutine("AnimateSaveCheckPointPopRev");
	}
	public void SaveCheckpointNoButtonClicked()
	{
		background.transform.GetComponent<Animator>().Play("Anim_GamePause_BG_Rev");
		popUpContents.transform.GetComponent<Animator>().Play("Anim_PopUp_SaveCheckpoint_Rev");

		StartCoroutine("AnimateSaveCheckPointPopRev");
	}
	
	IEnumerator AnimateSaveCheckPointPopRev() 
	{
		// Real time keeps advancing when Time.timeScale is 0, and the half-second wait lets the
		// reverse animations play before their animators are turned off.
		float pauseEndTime = Time.realtimeSinceStartup + 0.5f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		background.transform.GetComponent<Animator>().enabled = false;
		popUpContents.transform.GetComponent<Animator>().enabled = false;
	}

	public void UpdateCoinsInDict()
	{
		// The checkpoint costs the same coins as the pause screen's.
		playerCurrentCoinCount -= saveCheckpointsCoins;
		Singleton.Instance.playerDetailsDict["Coins"] = playerCurrentCoinCount.ToString();
		string jsonString = MiniJSON.Json.Serialize(Singleton.Instance.playerDetailsDict);

		DatabaseManager.Instance.SaveData(DatabaseManager.Instance.playerDetailsKey,jsonString);
		UpdateCoinsInUI();
	}
	
	public void UpdateCoinsInUI()
	{
		// Must run before a deduction so that it starts from the stored value: stored "120" with a
		// cost of 20 is saved as "100". A non-numeric value makes int.Parse throw.
		playerCurrentCoinCount = int.Parse((string)Singleton.Instance.playerDetailsDict["Coins"]);
	}
}
