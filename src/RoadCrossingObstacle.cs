/*
 * Sends a crossing vehicle over the road each time this object is enabled. It spawns a random
 * road-crossing prefab at the left or right spawn point and moves it linearly with iTween to a
 * chosen stopping point. It sets the vehicle's stop flag once the move time ends. After 5 seconds
 * it deactivates both the vehicle and itself. stoppingPoints needs at least five entries.
 */
using UnityEngine;
using System.Collections;

public class RoadCrossingObstacle : MonoBehaviour 
{
	public Transform leftSpawnPoint;
	public Transform rightSpawnPoint;
	public Transform[] stoppingPoints;

	Vector3 toMovePoint;
	float movementDuration = 2f;

	void OnEnable()
	{	
		//Choose Spawn Point
		int chooseSpawnPoint = Random.Range(0,100);
		Transform spawnPoint = null;
		Transform stoppingPoint = null;
		int chooseStoppingPointPercentage = Random.Range(0,100);
	
		// The roll is 0 to 99, so values 51 to 99 (49 of 100) pick the right side and 0 to 50 (51
		// of 100) pick the left.
		if(chooseSpawnPoint > 50)
		{
			spawnPoint = rightSpawnPoint;
			// Within a side, rolls below 50, 50 to 79 and 80 to 99 give 50, 30 and 20 percent. The
			// right side uses stops 0, 1 and 2, the left side stops 4, 3 and 2.
			if(chooseStoppingPointPercentage <50)
			{
				stoppingPoint = stoppingPoints[0];	
				movementDuration = 2f;
			}
			else if(chooseStoppingPointPercentage < 80)
			{
				stoppingPoint = stoppingPoints[1];	
				movementDuration = 3f;
			}
			else if(chooseStoppingPointPercentage < 100)
			{
				stoppingPoint = stoppingPoints[2];	
				movementDuration = 2f;
			}
		}
		else
		{
			spawnPoint = leftSpawnPoint;		
			if(chooseStoppingPointPercentage <50)
			{
				stoppingPoint = stoppingPoints[4];	
				movementDuration = 5f;
			}
			else if(chooseStoppingPointPercentage < 80)
			{
				stoppingPoint = stoppingPoints[3];	
				movementDuration = 2f;
			}
			else if(chooseStoppingPointPercentage < 100)
			{
				stoppingPoint = stoppingPoints[2];	
				movementDuration = 2f;
			}
		}
		GameObject vehicle = (GameObject)Instantiate(ObstacleManager.Instance.roadCrossingObstacles[Random.Range(0, ObstacleManager.Instance.roadCrossingObstacles.Count)], spawnPoint.position, spawnPoint.rotation);
		iTween.MoveTo(vehicle, iTween.Hash("position", stoppingPoint.position, "time", movementDuration, "easetype", "linear"));
		StartCoroutine(StopVehicle(vehicle));
		StartCoroutine(DisablePlacer(vehicle));
	}
	
	IEnumerator StopVehicle(GameObject vehicle)
	{
		// The wait uses movementDuration as set above, so the stop flag is raised as the iTween
		// move ends.
		yield return new WaitForSeconds(movementDuration);
		vehicle.GetComponent<VehicleMovement>().shouldStopVehicle = true;
	}

	IEnumerator DisablePlacer(GameObject vehicle)
	{
		// The 5-second cleanup is fixed and ignores the move time, so the 5-second left-side path
		// ends just as the vehicle arrives.
		yield return new WaitForSeconds(5f);			
		vehicle.SetActive(false);	
		gameObject.SetActive(false);

	}
}
