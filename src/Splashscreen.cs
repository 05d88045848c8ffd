/*
 * Waits one second after the splash scene starts, then loads the MainMenu scene.
 */
using UnityEngine;
using System.Collections;

public class Splashscreen : MonoBehaviour 
{



	void Start () 
	{
		StartCoroutine("StartMainMenu");
	}

	private IEnumerator StartMainMenu()
	{

		yield return new WaitForSeconds(1.0f);

		Application.LoadLevel("MainMenu");

		print("Mainmenu started ---->");
	}

}
