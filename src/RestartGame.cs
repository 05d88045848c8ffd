/*
 * Holds UI handlers that reload the Boozeguru_Game scene. The restart handler first calls
 * PlayerManager.Pause(false), and the two selection handlers only log the current selection before
 * loading.
 */
using UnityEngine;

public class RestartGame : MonoBehaviour {

	public void RestarMyGame(){
		PlayerManager.Instance.Pause(false);
		Application.LoadLevel("Boozeguru_Game");
	}

	public void SelectBoy()
	{
		print ("Player selection ----->"+GameplayUIManager.Instance.playerSexSelection);
		Application.LoadLevel("Boozeguru_Game");
	}

	public void SelectGirl()
	{
		print ("Player selection ----->"+GameplayUIManager.Instance.playerSexSelection);
		Application.LoadLevel("Boozeguru_Game");
	}
	
	void Update () {
	
		
	}
}
