/*
 * Places caps on a level piece when it is enabled. Downward rays find the block under the piece, a
 * distinct share of staticObstaclePointsList is picked, and a pooled cap goes on each chosen
 * point. The placer then deactivates its own object, so each enable runs one pass.
 */
using UnityEngine;
using System.Collections.Generic;

public class CapPlacerScript : MonoBehaviour {

	public List<Transform> staticObstaclePointsList;
	public Transform[] rayPoints;
	private string blockName;
	RaycastHit hit;
	Ray ray;
	private int numberOfStaticPointsToChoose;
	List<Transform> chosenStaticList = new List<Transform>();

	void OnEnable()
	{
		chosenStaticList.Clear ();
		foreach (Transform tr in rayPoints) {
			ray = new Ray(tr.position,-tr.up);
			// Only colliders named Base within 15 units count. blockName keeps the last match, or
			// its value from an earlier enable if no ray hits.
			if(Physics.Raycast(ray,out hit,15) && hit.collider.name=="Base")
			{
				blockName = hit.collider.gameObject.transform.parent.name;
				if(blockName == "Amazon_A_Mdl")
					break;
			}
		}
		
		// With 20 points and a 25 percent setting, 20/100*25 gives 5. A repeated pick decrements
		// i, so another draw replaces it.
		numberOfStaticPointsToChoose = (int)(staticObstaclePointsList.Count/100f*ObstacleManager.Instance.staticObstaclePercentage);
		for (int i = 0; i < numberOfStaticPointsToChoose; i++) {
			int randIndex = Random.Range(0,staticObstaclePointsList.Count);
			Transform tr = staticObstaclePointsList[randIndex];
			if(!chosenStaticList.Contains(tr))
				chosenStaticList.Add(tr);
			else
				i--;
		}
		PlaceObstacles ();
	}
	
	void PlaceObstacles()
	{
		if(blockName == "Amazon_A_Mdl")
		{
			foreach(Transform trs in chosenStaticList)
			{
				GameObject go = CapManager.Instance.GetRandomCaps(CapManager.CapType.KCap);
				if(go)	
				{
					go.transform.position = trs.position;
					// Faces the cap opposite to this piece's yaw, keeping the point's x and z tilt.
					go.transform.rotation = Quaternion.Euler(trs.eulerAngles.x, this.transform.localEulerAngles.y + 180,trs.eulerAngles.z);
					go.SetActive(true);
				}
			}
		}
		else
		{
			foreach(Transform trs in chosenStaticList)
			{
				GameObject go = CapManager.Instance.GetRandomCaps(CapManager.CapType.KCap);
				if(go)	
				{
					go.transform.position = trs.position;
					go.transform.rotation = Quaternion.Euler(trs.rotation.x, this.transform.localEulerAngles.y + 180,trs.rotation.z);
					go.SetActive(true);
				}
			}
		}
		// Points beyond the pool's free caps are skipped by the null check above.
		this.gameObject.SetActive(false);
	}
	

	}
