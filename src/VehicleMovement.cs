/*
 * Drives a pooled vehicle or animal obstacle. On enable it resets its flags, picks a truck body if
 * it is a truck and starts a per-frame coroutine. The coroutine spins the wheels, and once a
 * backward ray hits an object named MoveCar it latches movement and hides the object four seconds
 * later. isAnimalDead halts the obstacle and plays the death animation and sound.
 */
using UnityEngine;
using System.Collections;

public class VehicleMovement : ObstacleMainClass
{
	public Transform obstacleDetectionRayPoint;
	public Transform[] tyres;
	public float maxMovementSpeed;
	public float wheelRotationSpeed;
	public float slowMovementSpeed;
	public float obstacleDetectionDistance;
	public bool shouldStopVehicle;
	public bool animalDied;

	bool shouldStartMovement;
	bool shouldStartSlowMovement;
	float movementSpeed;

	
	public GameObject[] truckBody;
	public Animation animalAnimation;
	public Transform attackRay;
	public float attackDistance;

	public AudioClip animalDeathSound;
	public BoxCollider ChildCollider;
	public float rayDetection;
	void OnEnable ()
	{
		if(ChildCollider){
			collider.enabled=true;
			ChildCollider.enabled=true;
		}
		animalDied=false;
		shouldStartMovement = false;
		shouldStartSlowMovement = false;
		shouldStopVehicle = false;
		StartCoroutine("UpdateVehicle");

		movementSpeed = maxMovementSpeed;
		

		if(obstacleType == ObstacleManager.Obstacle.kTruck)
		{			
			// Bodies 0 and 1 are hidden, then one index drawn from the whole array is shown.
			truckBody[0].SetActive(false);			
			truckBody[1].SetActive(false);

			int randomTruckNo = Random.Range(0,truckBody.Length);			
			truckBody[randomTruckNo].SetActive(true);
		}

		if(!audio.isPlaying && audio.clip !=null)
			audio.Play();
	}
	void CheckForStaticObstacleInRange()
	{
		RaycastHit hit;

		if(Physics.Raycast(obstacleDetectionRayPoint.position,obstacleDetectionRayPoint.forward,out hit,obstacleDetectionDistance))
		{
			if(hit.transform.CompareTag("Obstacles"))
			{

			}
		}

	}
	
	IEnumerator UpdateVehicle()
	{
		while(true)
		{
			RaycastHit hit;
			// The ray points backward along rayPoint for rayDetection units on layerMask; the
			// latch lets the trigger fire once per enable, so Disable is started only once.
			if(Physics.Raycast(rayPoint.position,-rayPoint.forward,out hit,rayDetection,layerMask))
			{
				if(!shouldStartMovement)
					if(hit.transform.name.Equals("MoveCar"))
						{
							shouldStartMovement=true;							
							StartCoroutine("Disable");
						}
			}
			
				RotateWheels ();
				if (shouldStartMovement) {
						MoveVehicle ();
				}
				if (!shouldStopVehicle && !shouldStartMovement && shouldStartSlowMovement)
						transform.Translate (Vector3.forward * slowMovementSpeed * Time.deltaTime, Space.Self);
				

			// Yielding 0 resumes next frame; deactivating the object ends this loop, and OnEnable
			// starts a fresh one.
			yield return 0;
		}
	}
	/// <summary>
	/// animalDied keeps MoveVehicle from moving the vehicle even if the trigger latches later;
	/// maxMovementSpeed is kept for the next use of the pooled object.
	/// </summary>
	public void isAnimalDead()
	{
		ChildCollider.enabled=false;
		animalDied=true;
		shouldStartSlowMovement=false;
		shouldStartMovement=false;
		movementSpeed =0f;
		StartCoroutine("waitForAnimalDie");
		audio.Stop();
		if(animalDeathSound!=null)
		audio.PlayOneShot(animalDeathSound);
	}
	IEnumerator waitForAnimalDie()
	{
		
		animalAnimation.Play("Die");
		yield return new WaitForSeconds(3f);
	
	}
	void RotateWheels()
	{
		if(!shouldStopVehicle)
		{
			for(int i=0;i<tyres.Length;i++)
			{
				tyres[i].Rotate(Vector3.right,wheelRotationSpeed * Time.deltaTime);
			}
		}
	}
	
	void MoveVehicle()
	{
		if(shouldStartMovement && !animalDied)
		{
			// Speed grows by 0.8 per frame while below the maximum, e.g. from 0 with a maximum of
			// 2 it goes 0.8, 1.6, 2.4 and then stops growing.
			if(movementSpeed<maxMovementSpeed)
				movementSpeed+=0.8f;
			transform.Translate(Vector3.forward * movementSpeed*Time.deltaTime, Space.Self);
		}
	}

	IEnumerator Disable()
	{
		// Four seconds after the trigger, the audio is paused and the object deactivated, which
		// frees it for reuse.
		yield return new WaitForSeconds(4f);
		audio.Pause();
		gameObject.SetActive(false);		
	}
}
