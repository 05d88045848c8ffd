/*
 * Button handlers that load a level scene directly by its name, one per level. A further handler
 * loads the level named in the saved game detail and sets shouldRestoreGame on the shared state.
 */
using UnityEngine;

using SocialPlatforms = UnityEngine.SocialPlatforms;


public class MainMenu : MonoBehaviour {

	Singleton gameManager = Singleton.GetInstance ();
	
	public void LA(){
		Application.LoadLevel("Boozeguru_Game");
	}
	
	public void GC(){
		Application.LoadLevel("GCGamePlay");
	}
	
	public void Amazon(){
		Application.LoadLevel("AZGamePlay");
	}
	
	public void RestoreGame(){
		string levelName = (string)gameManager.savedGameDetail["CurrentLevel"];
		Application.LoadLevel(levelName);
		gameManager.shouldRestoreGame = true;
	}
	
}
