/*
 * Runs the opening bank sequence. Enabling it disables input, shows the beer chart and picks a
 * camera start trigger by character; GameStart then turns on smooth follow and, 0.1 s later, hides
 * the chart and starts the player's run.
 */
using UnityEngine;
using System.Collections;

public class BankAnimationController : MonoBehaviour {

	public GameObject beerChartPlacementObject;
	public Animator camera_Animator;

	public void OnEnable()
	{
		TouchController.Instance.isInputsDisabled = true;
		beerChartPlacementObject.SetActive(true);
		// Only the exact string "Boy" gets the male trigger; any other value plays the lady start.
		if(Singleton.Instance.characterSelected == "Boy")
		{
			camera_Animator.SetTrigger("StartMaleCharacter");
		}else
		{
			camera_Animator.SetTrigger("StartLadyCharacter");
		}
	}

	public void OnDoorAnimationPlay()
	{
		PlayerManager.Instance.playerControllerObjRef.animator.SetTrigger("Reaction");
		print("Door Explosion >>>>>>>>>");
	}

	public void startAnimationDisableEvent()
	{
		camera_Animator.enabled = false;
	}

	public void GameStart()
	{
		// RequireReceiver logs an error if nothing on this object handles
		// EnableSmoothFollowScript.
		gameObject.SendMessage("EnableSmoothFollowScript",SendMessageOptions.RequireReceiver);
		StartCoroutine("StartRun");
	}

	IEnumerator StartRun()
	{
		yield return new WaitForSeconds(0.1f);
		beerChartPlacementObject.SetActive(false);
		PlayerManager.Instance.playerControllerObjRef.OnStartRun();
	}
}
