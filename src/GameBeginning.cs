using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class GameBeginning : MonoBehaviour {

	public List<Transform> beerCarts;	
	
	void Start()
	{
		foreach(Transform trans in beerCarts)
		{			
			GenerateObstacle(trans, "BeerChart");
		}
	}

	/// <summary>
	/// Makes a copy of every static obstacle whose name matches. The cart keeps its spawn point's
	/// x and z angles; the yaw is this object's yaw plus 180.
	/// </summary>
	void GenerateObstacle(Transform spawnPoint, string obstacleName)
	{
		foreach(GameObject  obj in ObstacleManager.Instance.staticObstacles)
		{
			if (obj.transform.name.Equals (obstacleName)) {				
				GameObject obstacle = null;
				obstacle = Instantiate(obj) as GameObject;
				obstacle.transform.position = spawnPoint.position;
				obstacle.transform.rotation = Quaternion.Euler(spawnPoint.eulerAngles.x, this.transform.localEulerAngles.y + 180f, spawnPoint.eulerAngles.z);
				obstacle.SetActive(true);
			} 
		}
	}

	/// <summary>
	/// Empties the list when disabled, so re-enabling won't spawn the carts again.
	/// </summary>
	void OnDisable () {
		beerCarts.Clear ();
	}
}
