/*
 * Drives the side-view camera Animator through tequila, sprint, slow-motion jump, bike-start and
 * wheelie sequences. The tequila, jump and wheelie starters return early while sideViewAnim is
 * enabled, so its enabled flag works as a busy lock. Start methods enable the animator, set a
 * trigger and raise Singleton flags. The matching end methods disable it, put Time.timeScale back
 * to 1, clear those flags and restore input and drunk sounds. Other classes reach it through the
 * static Instance set in Awake.
 */
using UnityEngine;
using System.Collections;

public class CamController : MonoBehaviour {

	public Animator sideViewAnim;
	public GameObject resetMainCam;

	private float rotationResetSpeed = 1f;
	public static CamController Instance;
	public Quaternion originalRotationValue;
	void  Awake ()
	{
		Instance = this;
	}

	void Start () 
	{
	
	}

	void ResetCam()
	{
		// Runs only when no side-view sequence is active; it restores normal time, zeroes the
		// camera's local offset and turns it back toward originalRotationValue.
		if(sideViewAnim.enabled == false)
		{
			Time.timeScale = 1f;
			resetMainCam.transform.localPosition = new Vector3(0f,0f,0f);
			resetMainCam.transform.rotation = Quaternion.Slerp(transform.rotation, originalRotationValue, Time.time * rotationResetSpeed); 
		}
	}

	public void Update()
	{
		// Pressing X sets the power bar to 95.
		if(Input.GetKeyDown(KeyCode.X))
		{
			GameplayUIManager.Instance.powerBar.value = 95f;
		}
	}

	public void EnableTequilaAnim()
	{
		if(sideViewAnim.enabled)
			return;

		// Integer Random.Range excludes the upper bound, so ind is 1 or 2 and each tequila trigger
		// has an even chance.
		int ind = Random.Range(1,3);

		if(ind == 1)
		{
			sideViewAnim.enabled = true;
			sideViewAnim.SetTrigger("Tequila");
		}else if(ind == 2)
		{
			sideViewAnim.enabled = true;
			sideViewAnim.SetTrigger("Anim_Tequila_8sec");
		}

		// playerNumber 0 takes the boy sounds; every other number takes the girl sounds.
		if (PlayerManager.Instance.playerNumber == 0) {
			PlayerSoundManager.Instance.BoyDrunkSoundEnable ();
		} else {
			PlayerSoundManager.Instance.GirlDrunkSoundEnable ();
		}
	}

	public void DisableTequilaAnimEvent()
	{
		// Undoes EnableTequilaAnim: frees the animator lock, resets the player's tequila state,
		// clears tequilaAnimPlaying and stops the drunk sound.
		sideViewAnim.enabled = false;
		PlayerControllerMove.Instance.TequilaReset();
		Singleton.Instance.tequilaAnimPlaying = false;
		if (PlayerManager.Instance.playerNumber == 0) {
			PlayerSoundManager.Instance.BoyDrunkSoundDisable ();
		} else {
			PlayerSoundManager.Instance.GirlDrunkSoundDisable ();
		}
	}

	IEnumerator ResetTequila()
	{
		// WaitForSeconds counts scaled time. After the delay the tequila view replays only if
		// tequilaCollectedSecTime is still set, and EnableTequilaAnim's own lock stops a double
		// start.
		yield return new WaitForSeconds(0.9f);
		if(Singleton.Instance.tequilaCollectedSecTime)
		{
			EnableTequilaAnim();
		}
	}

	public void SprintAnimTempEvent()
	{
		// Blur only comes on when isSprites is set, but the drunk sound starts in either case.
		if(PlayerManager.Instance.isSprites)
		{
			GetComponent<BlurEffect>().enabled = true;
		}

		if (PlayerManager.Instance.playerNumber == 0) {
			PlayerSoundManager.Instance.BoyDrunkSoundEnable ();
		} else {
			PlayerSoundManager.Instance.GirlDrunkSoundEnable ();
		}
	}

	public void DisableSprintAnimEvent()
	{
		// Stops the sprint view and clears isSprites and isSpirintShotAnimPlaying, so the next
		// sprint has to be requested again.
		sideViewAnim.StopPlayback();
		sideViewAnim.enabled = false;

		GetComponent<BlurEffect>().enabled = false;
		PlayerManager.Instance.isSprites = false;

		Singleton.Instance.isSpirintShotAnimPlaying = false;
		if (PlayerManager.Instance.playerNumber == 0) {
			PlayerSoundManager.Instance.BoyDrunkSoundDisable ();
		} else {
			PlayerSoundManager.Instance.GirlDrunkSoundDisable ();
		}
	}

	public void ResetMainCam()
	{
		// Only an active sequence is interrupted, checked in priority order: tequila, then sprint,
		// then slow-motion side view. The sprint branch frees the animator at once. The other two
		// fire TequilaReset and leave it enabled. Clearing tequilaCollectedSecTime stops
		// ResetTequila from replaying.
		if(sideViewAnim.enabled)
		{
			if(Singleton.Instance.tequilaAnimPlaying)
			{
				sideViewAnim.SetTrigger("TequilaReset");
				Singleton.Instance.tequilaAnimPlaying = false;
				Singleton.Instance.tequilaCollectedSecTime = false;
			}else if(Singleton.Instance.isSpirintShotAnimPlaying)
			{
				Instance.DisableSprintAnimEvent();
			}else if(Singleton.Instance.sideViewAnimPlaying)
			{
				sideViewAnim.SetTrigger("TequilaReset");
			}
		}
		// CameraController is disabled whether or not a sequence was running.
		CameraController.Instance.enabled = false;
	}

	public void DisableResetMainCamEvent()
	{
		StartCoroutine("WaitToResetCam");
	}

	IEnumerator WaitToResetCam()
	{
		yield return new WaitForSeconds(1f);
		// The animator is switched off before BikeStartAnim so that, in bike mode, the bike start
		// can enable it again and set its trigger.
		sideViewAnim.enabled = false;
		if(PlayerManager.Instance.isBikemode)
		{
			BikeStartAnim();
			PlayerControllerMove.Instance.ContinueBikeAnimation();
		}
	}
	public void ideal()
	{
	}

	public void SlowMotionRollingJump()
	{
		if(sideViewAnim.enabled)
			return;
		// ind 1 plays the left side view and ind 2 the right one.
		int ind = Random.Range(1,3);

		if(ind == 2)
		{
			sideViewAnim.enabled = true;
			sideViewAnim.SetTrigger("AnimRightSideView");
			print("Set trigger for left anim---------->");
		}else if(ind == 1)
		{
			sideViewAnim.enabled = true;
			sideViewAnim.SetTrigger("AnimLeftSideView");
			print("Set trigger for left anim---------->");
		}
	}

	public void SlowMotionRollingJumpStartEvent()
	{
		// Sets sideViewAnimPlaying, which ResetMainCam's third branch checks and
		// EndSlowMotionEvent clears.
		Singleton.Instance.sideViewAnimPlaying = true;
	}

	public void JumpAnimationTimeScaleChangeEvent()
	{
		// At 0.3 everything runs at 30% speed, so a 1 s WaitForSeconds takes about 3.3 real
		// seconds until EndSlowMotionEvent restores 1.
		Time.timeScale = 0.3f;
	}

	public void EndSlowMotionEvent()
	{
		sideViewAnim.enabled = false;
		Time.timeScale = 1f;
		Singleton.Instance.sideViewAnimPlaying = false;
		PlayerManager.Instance.pause = false;
	}

	public void BikeStartAnim()
	{
		if(PlayerManager.Instance.isBikemode)
		{
			// Range(1,4) yields 1, 2 or 3, so each of the three bike-start triggers has a
			// one-in-three chance. Unlike the other starters there is no lock check here.
			int ind = Random.Range(1,4);
			Singleton.Instance.bikeAnimPlaying = true;

			// Sound choice follows playerSexSelection, not playerNumber as in the drunk sounds.
			if (GameplayUIManager.Instance.playerSexSelection == "Boy") {
				PlayerSoundManager.Instance.BoyGettingOnBike();
			} else {
				PlayerSoundManager.Instance.GirlGettingOnBike();
			}

			if(ind == 2)
			{
				sideViewAnim.enabled = true;
				sideViewAnim.SetTrigger("BikeStartRightAnim1");
			}else if(ind == 1)
			{
				sideViewAnim.enabled = true;
				sideViewAnim.SetTrigger("BikeStartLeftAnim");
			}else if(ind == 3)
			{
				sideViewAnim.enabled = true;
				sideViewAnim.SetTrigger("BikeStartAnim");
			}
		}
	}

	public void BikeStartAnimTimeScaleChangeEvent()
	{
		// Slows time to 0.17 and blocks input and player updates; BikeStartAnimEndEvent lifts all
		// three.
		Time.timeScale = 0.17f;
		TouchController.Instance.isInputsDisabled = true;
		PlayerManager.Instance.pause = true;
	}

	public void BikeMidAnimRemoveObstacleEvent()
	{
		// Hides every static and dynamic obstacle so nothing is hit while the bike start plays.
		foreach(GameObject go in ObstacleManager.Instance.staticObstacleList)
		{
			go.SetActive(false);
		}
		foreach(GameObject go in ObstacleManager.Instance.dynamicObstacleList)
		{
			go.SetActive(false);
		}
	}

	/// <summary>
	/// Ends the bike start. It restores time, touch input and unpauses UI and player. It refills
	/// the bike bar and power bar to 100, turns motion blur on if it is off, and starts
	/// GreenYellowRed by name on PlayerControllerMove. In the bike tutorial it continues the ride.
	/// </summary>
	public void BikeStartAnimEndEvent()
	{
		sideViewAnim.enabled = false;
		Time.timeScale = 1f;
		TouchEnable();

		PlayerManager.Instance.playerControllerObjRef.BikeToManColiderControlMode = false;
		PlayerManager.Instance.blurAmount = 0.8f;

		if(! CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled)
			CameraController.Instance.childCamController.GetComponent<MotionBlur>().enabled = true;

		PlayerControllerMove.Instance.StartCoroutine("GreenYellowRed");
		Singleton.Instance.bikeAnimPlaying = false;
		GameplayUIManager.Instance._verticalBikeBar = 100;
		GameplayUIManager.Instance.powerBar.value = 100f;
		PlayerManager.Instance.pause = false;
		GameplayUIManager.Instance.isPauseAllTheUIProcess = false;
		TouchController.Instance.isInputsDisabled = false;
		if(Singleton.Instance.isTutorialBike)
		{
			GameplayUIManager.Instance.BikeRideCall();
		}
		if(GameplayUIManager.Instance.playerSexSelection == "Boy")
		{
			PlayerSoundManager.Instance.BoyGettingOffBike();
		}else
		{
			PlayerSoundManager.Instance.GirlGettingOffBike();
		}
	}

	public void SlowMotionBikeWheeli()
	{
		if(sideViewAnim.enabled)
			return;
		int ind = Random.Range(1,3);
        // The wheelie sound plays only after the lock check passes, and ind is always 1 or 2, so a
        // trigger is always set.
        SoundManeger.Instance.playerSoundManager.PlaySound("BikeWheelingSound");
		if(ind == 2)
		{
			sideViewAnim.enabled = true;
			sideViewAnim.SetTrigger("BikeWheeliLeft");
		}else if(ind == 1)
		{
			sideViewAnim.enabled = true;
			sideViewAnim.SetTrigger("BikeWheeliRight");
		}
	}

	public void SlowMotionBikeWheeliTimeScaleChangeEvent()
	{
		// Slows time to 40% until EndSlowMotionWheeliEvent restores it.
		Time.timeScale = 0.4f;
	}

	public void EndSlowMotionWheeliEvent()
	{
		// Besides the side-view cleanup, this also resumes UI processing and touch input.
		sideViewAnim.enabled = false;
		Time.timeScale = 1f;
		Singleton.Instance.sideViewAnimPlaying = false;
		PlayerManager.Instance.pause = false;
		GameplayUIManager.Instance.isPauseAllTheUIProcess = false;
		TouchEnable();
	}

	public void TouchEnable()
	{
		TouchController.Instance.isInputsDisabled = false;
	}

	public void TouchDisable()
	{
		TouchController.Instance.isInputsDisabled = true;
	}
}
