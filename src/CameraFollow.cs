/*
 * Moves and tilts this camera each LateUpdate to trail target by distance and height, pitched by
 * angle. While the target sits at negative z, the camera holds a fixed z and eases x toward 0
 * instead. Other objects switch the target and view presets through the message methods.
 * ActiveShake pauses following for a short random jitter that ends by snapping back behind the
 * target.
 */
using UnityEngine;
using System.Collections;

public class CameraFollow : MonoBehaviour {

	public float angle = 15;
	public float distance = -4f;
	public float height = 2.5f;

	public Transform target;
	private Vector3 posCamera,angleCam;
	bool shake;
	/// <summary>
	/// Assigned in Start, so it stays unset until this component has started.
	/// </summary>
	public static CameraFollow instace;
	void Start ()
	{
		instace = this;
	
	}
	
	void LateUpdate () {
		if(target !=null)
		{
			if(target.position.z>=0)
			{
				// A shake started by ActiveShake holds the follow below until it ends.
				if(!shake)
				{
					// At 60 fps, 5*deltaTime is about 0.083, so x and y close roughly 8% of the
					// remaining gap each frame.
					posCamera.x = Mathf.Lerp(posCamera.x,target.position.x, 5f*Time.deltaTime);
					posCamera.y = Mathf.Lerp(posCamera.y,target.position.y + height, 5f*Time.deltaTime);
					// Depth uses PlayerManager.Instance.speedMove as the raw Lerp fraction, not
					// scaled by frame time. Lerp clamps it, so a value of 1 or more snaps z at
					// once.
					posCamera.z = Mathf.Lerp(posCamera.z,target.position.z + distance,PlayerManager.Instance.speedMove);
					transform.position = posCamera;
					
					angleCam.x = angle;
					angleCam.y =Mathf.Lerp(angleCam.y,0, 5f*Time.deltaTime);
					angleCam.z = transform.eulerAngles.z;
					// Blends all three Euler angles toward the goal by deltaTime per frame, about
					// 1/60 of the gap at 60 fps.
					transform.eulerAngles = Vector3.Lerp(transform.eulerAngles,angleCam,1f*Time.deltaTime);
				}
			}else {
				
				Vector3 v = Vector3.zero;
				posCamera.x = Mathf.Lerp(posCamera.x, 0, 5f*Time.deltaTime);
				posCamera.y = Mathf.Lerp(posCamera.y, v.y + height, 5f*Time.deltaTime);				
				posCamera.z = v.z + distance;
				transform.position = posCamera;
				
				angleCam.x = angle;
				angleCam.y = transform.eulerAngles.y;
				angleCam.z = transform.eulerAngles.z;
				transform.eulerAngles = angleCam;
			}
		}
	}

	public void Reset()
	{
		shake= false;
		Vector3 v = Vector3.zero;
		posCamera.x =0;
		posCamera.y =v.y + height;
		posCamera.z = v.z + distance;
		transform.position = posCamera;
		
		angleCam.x = angle;
		angleCam.y = transform.eulerAngles.y;
		angleCam.z = transform.eulerAngles.z;
		transform.eulerAngles = angleCam;
	}

	
	// Messages from PlayerManager, BankAnimationController and CameraController: who to follow,
	// whether to follow, and the view as distance, height and angle.
	void BoyTargetFollow() { target = PlayerManager.Instance.PlayerCharacter[0].transform; }
	void LadyTargetFollow() { target = PlayerManager.Instance.PlayerCharacter[1].transform; }
	void EnableSmoothFollowScript() { enabled = true; }
	void EnableSmoothFollow() { enabled = true; }
	void DisableSF() { enabled = false; }
	void SetView(float d, float h, float a) { distance = d; height = h; angle = a; }
	void ThirdPerson() { SetView(-4f, 2.5f, 15); }
	void FPSView() { SetView(-1f, 1.6f, 5); }
	void changeCameraYPOSForHuman() { height = 2.5f; }
	void changeCameraDistanceForHuman() { distance = -4f; }
	void changeCameraDistanceForBike() { distance = -5f; }
	void BikeSwipeUpEnable() { SetView(-6f, 1.5f, 5); }
	void BikeSwipeUpDisable() { SetView(-5f, 2.5f, 15); }
	void TequilaShotEnable() { SetView(-3f, 2f, 10); }

	public void ActiveShake()
	{
		shake = true;
		StartCoroutine(ShakeCamera());
	}
	
	/// <summary>
	/// Loops while count, summed from smoothDeltaTime, is at most 0.2, which is about 12 frames at
	/// 60 fps, jittering x and y by up to 0.05 each frame. target must be set throughout.
	/// </summary>
	IEnumerator ShakeCamera()
	{		
		float count = 0;
		Vector3 pos = Vector3.zero;
		
		while(count<=0.2f)
		{
			count+=1f*Time.smoothDeltaTime;
			pos.x = (this.transform.position.x + UnityEngine.Random.Range(-0.05f,0.05f));
			pos.y = (target.position.y+height+ UnityEngine.Random.Range(-0.05f,0.05f));
			pos.z = target.position.z + distance;
			this.transform.position = pos;
			yield return 0;
		}
		
		this.transform.position = posCamera;
		posCamera.x = this.transform.position.x;
		posCamera.y = (target.position.y+height);
		posCamera.z = target.position.z + distance;
		this.transform.position = posCamera;
		
		angleCam.x = angle;
		angleCam.y = transform.eulerAngles.y;
		angleCam.z = transform.eulerAngles.z;
		transform.eulerAngles = angleCam;
		// Cleared last, so LateUpdate resumes following from the rebuilt pose.
		shake = false;
	}
}
