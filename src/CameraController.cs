/*
 * Forwards camera requests: pivot moves go to pivotAnimator as triggers, and view changes go as
 * SendMessage calls to CameraObject, each logging an error if no receiver exists. It also cycles
 * weather particle sets. Instance is assigned in Start, so it stays null until this component's
 * Start has run.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour {

	public Animator pivotAnimator;
	public Animator camAnimator;
	public static CameraController Instance;
	public GameObject CameraObject;
	public GameObject childCamController;
	public GameObject RainParticleGameObject;
	public GameObject RainSnowParticleGameObject;
	public GameObject thunderParticleGameObject;
	public GameObject star;
	void Start()
	{
		Instance = this;
	}
	public void StartCameraSlide()
	{
	}

	public void LeftMove()
	{
	}

	public void RightMove()
	{
	}

	public void RightAngle()
	{
	}

	public void LeftAngle()
	{
	}

	public void RainIsEnable()
	{
		// Weather cycles from clear or snow to rain. From rain it goes at random to snow or to a
		// clear sky with stars. For example, rain then case 1 gives snow, and the next call
		// returns to rain because isRain is false. Every branch resets skyDuration to 0.
		if(!PlayerManager.Instance.isRain)	
		{
			PlayerManager.Instance.skyDuration = 0;
			PlayerSoundManager.Instance.RainSoundEnable();
			CameraController.Instance.thunderParticleGameObject.SetActive(true);
			
			PlayerManager.Instance.isRain = true;
			PlayerManager.Instance.isSnow = false;
			RainParticleGameObject.SetActive(true);
			RainSnowParticleGameObject.SetActive(false);
			star.SetActive(false);
		}else
		{
			// Range(1,3) gives 1 or 2, so snow and clear are equally likely.
			switch(Random.Range(1,3))
			{
			case 1:
				PlayerManager.Instance.skyDuration = 0;
				PlayerSoundManager.Instance.RainSoundDisable();
				PlayerManager.Instance.isRain = false;
				PlayerManager.Instance.isSnow = true;
				thunderParticleGameObject.SetActive(false);
				RainParticleGameObject.SetActive(false);
				RainSnowParticleGameObject.SetActive(true);
				star.SetActive(false);
				break;
			case 2:
				PlayerManager.Instance.skyDuration = 0;
				PlayerSoundManager.Instance.RainSoundDisable();
				PlayerManager.Instance.isRain = false;
				PlayerManager.Instance.isSnow = false;
				thunderParticleGameObject.SetActive(false);
				RainParticleGameObject.SetActive(false);
				RainSnowParticleGameObject.SetActive(false);
				star.SetActive(true);
				break;
			}
		}
	}

	public void LandOnGround()
	{
	}

	public void StopCameraSlide()
	{
		pivotAnimator.SetTrigger("IdelAnimation");	
	}

	public void ReviveAndPlayChageCameraYPOS()
	{
		CameraObject.SendMessage("changeCameraYPOSForHuman",SendMessageOptions.RequireReceiver);
	}

	public void PlayerDead()
	{
		pivotAnimator.SetTrigger("DeadCam");

	}

	public void ShakeCamera()
	{
		pivotAnimator.SetTrigger("ShakeController");
	}

	public void FrontDieAnmation()
	{
		pivotAnimator.SetTrigger("FrontDieAnimation");
	}

	public void FallDownCameraAnim()
	{
		pivotAnimator.SetTrigger("FallDown");
		CameraObject.SendMessage("FPSView",SendMessageOptions.RequireReceiver);
	}

	public void changeCameraAngleForBikeSwipe()
	{
		// Range(1,5) gives 1 to 4, so the swipe view fires on a value of 3, one call in four.
		if(Random.Range(1,5) == 3)
		{

			foreach(GameObject go in ObstacleManager.Instance.staticObstacleList)
			{
					go.SetActive(false);
			}
			foreach(GameObject go in ObstacleManager.Instance.dynamicObstacleList)
			{
				go.SetActive(false);
			}

			// The player is made invisible while obstacles are hidden. After 3 s of scaled time
			// the coroutine turns that mode off.
			PlayerManager.Instance.playerControllerObjRef.isInvisibleMode = true;
			StartCoroutine("CameraAngelBackToNormal");
			CameraObject.SendMessage("BikeSwipeUpEnable",SendMessageOptions.RequireReceiver);
		}
	}

	IEnumerator CameraAngelBackToNormal()
	{
		yield return new WaitForSeconds(3f);
		PlayerManager.Instance.playerControllerObjRef.DisableInvisibleModeForWheeling();
	}

	public void PlayerTargetFollow()
	{
	}

	public void changeCameraAngleForBikeSwipeDisable()
	{
			CameraObject.SendMessage("BikeSwipeUpDisable",SendMessageOptions.RequireReceiver);
	}

	public void changeCameraDistanceForBike()
	{
		CameraObject.SendMessage("changeCameraDistanceForBike",SendMessageOptions.RequireReceiver);
	}

	public void changeCameraDistanceForHuman()
	{
		CameraObject.SendMessage("changeCameraDistanceForHuman",SendMessageOptions.RequireReceiver);
	}

	public void Idle()
	{
		CameraObject.SendMessage("ThirdPerson",SendMessageOptions.RequireReceiver);
	}

	public void StopSmoothFollow()
	{
		CameraObject.SendMessage("DisableSF",SendMessageOptions.RequireReceiver);
	}

	public void EnableSmoothFollow()
	{
		CameraObject.SendMessage("EnableSmoothFollow",SendMessageOptions.RequireReceiver);		
	}

	public void EnableBikeSwipeCameraView()
	{
		CameraObject.SendMessage("TequilaShotEnable",SendMessageOptions.RequireReceiver);		
	}

	public void EnableSprint()
	{
		// Uses the same lock as CamController: a sprint view starts only when no side-view
		// sequence is running, choosing one of two triggers evenly.
		if (! CamController.Instance.sideViewAnim.enabled) {
			int ind = Random.Range (1, 3);

			if (ind == 1) {
				CamController.Instance.sideViewAnim.enabled = true;
				CamController.Instance.sideViewAnim.SetTrigger ("Sprint");
			} else if (ind == 2) {
				CamController.Instance.sideViewAnim.enabled = true;
				CamController.Instance.sideViewAnim.SetTrigger ("Anim_Spirit_4sec");
			}
		}
	}
}
