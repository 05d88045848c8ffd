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
	/// Makes a copy of every static obstacle whose name matches. The cart's rotation x and z are
	/// Quaternion components, not angles; the yaw is this object's yaw plus 180.
	/// </summary>
	void GenerateObstacle(Transform transform, string obstacleName)
	{
		foreach(GameObject  obj in ObstacleManager.Instance.staticObstacles)
		{
			if (obj.transform.name.Equals (obstacleName)) {				
				GameObject obsName = null;
				obsName = Instantiate(obj) as GameObject;
				obsName.transform.position = transform.position;
				obsName.transform.rotation = Quaternion.Euler(transform.eulerAngles.x, this.transform.localEulerAngles.y + 180f, transform.eulerAngles.z);
				obsName.SetActive(true);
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
