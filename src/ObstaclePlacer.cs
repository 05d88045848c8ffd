/*
 * Fills one road segment's obstacle points each time its placer object is enabled. It picks
 * distinct random subsets of the static, dynamic and five-cap point lists, each sized by
 * ObstacleManager's current percentage. It then asks the pool for an instance per chosen point,
 * positions and activates that instance, and finally deactivates itself. The next enable therefore
 * runs a fresh placement. ObstacleManager.Instance must already be set.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstaclePlacer : MonoBehaviour 
{
	public List<Transform> staticObstaclePointsList;
	public List<Transform> dynamicObstaclePointsList;
	public List<Transform> staticCapsFivePointsList;

	public Transform[] rayPoints;
	string blockName;
	RaycastHit hit;
	Ray ray;
	private int numberOfStaticPointsToChoose = 0;
	private int numberOfDynamicPointsToChoose = 0;
	
	//Five Stright Caps
	private int numberOfStaticCapsFiveToChoose = 0;
	private int numberOfStaticCapsTenToChoose = 0;
	private int numberOfStaticCapsLeftBendToChoose = 0;
	private int numberOfStaticCapsRightBendToChoose = 0;

	List<Transform> chosenStaticList = new List<Transform>();
	List<Transform> chosenDynamicList = new List<Transform>();

	List<int> centerPoint = new List<int>();
	List<Transform> chosenStaticCapsFiveStrightList = new List<Transform>();

    void OnEnable()
    {
		// Clearing the chosen lists makes each enable start a new selection instead of adding to
		// the last one.
		chosenStaticList.Clear();
		chosenDynamicList.Clear();
		chosenStaticCapsFiveStrightList.Clear();

		// Casts 15 units down from each ray point; a "Base" collider hit records its parent's
		// name, and the scan stops at the first "Amazon_A_Mdl" block.
		foreach (Transform _rayPoint in rayPoints) 
		{
			ray = new Ray (_rayPoint.position, -_rayPoint.up);
			Debug.DrawRay (_rayPoint.position, -_rayPoint.up * 15);
			if (Physics.Raycast (ray, out hit,15)) 
			{
				if(hit.collider.name=="Base")
				{
					blockName = hit.collider.gameObject.transform.parent.name;
					if (blockName == "Amazon_A_Mdl") 
					{
						break;
					} 
				}
			}
		}

		// The count is floor(count / 100 * percentage); 12 points at 88 gives 10.56, which becomes
		// 10.
		numberOfStaticPointsToChoose = (int)((staticObstaclePointsList.Count / 100.0f) * ObstacleManager.Instance.staticObstaclePercentage);
		for (int i = 0; i < numberOfStaticPointsToChoose; i++) 
		{
			int chosenIndex = Random.Range(0,staticObstaclePointsList.Count);
			Transform obstacleTransform = staticObstaclePointsList[chosenIndex]; 
			
			if( !chosenStaticList.Contains(obstacleTransform))
			{
				chosenStaticList.Add(obstacleTransform);				
			}
			else
			{
				// A repeated point undoes the step, so the loop ends only once that many distinct
				// points are held. This needs the count not to exceed the list size.
				i--;
			}			
		}

        numberOfDynamicPointsToChoose = (int)((dynamicObstaclePointsList.Count / 100.0f) * ObstacleManager.Instance.dynamicObstaclePercentage);
        for (int i = 0; i < numberOfDynamicPointsToChoose; i++) 
		{
			int chosenIndex = Random.Range(0,dynamicObstaclePointsList.Count);
			Transform dynamicTransform = dynamicObstaclePointsList[chosenIndex]; 
			
			if( !chosenDynamicList.Contains(dynamicTransform))
			{
				chosenDynamicList.Add(dynamicTransform);				
			}
			else
			{
				i--;
			}			
		}

		//FiveStrightCaps
		CapsSpawnPointAddList(staticCapsFivePointsList,chosenStaticCapsFiveStrightList,numberOfStaticCapsFiveToChoose,ObstacleManager.Instance.staticCapsPercentage);
		

        PlaceObstacles();
    }

	/// <summary>
	/// Caps the spawn point add list.
	/// </summary>
	/// <param name="fromPoint">From point.</param>
	/// <param name="toPoint">To point.</param>
	/// <param name="numberOfPoint">Number of point.</param>
	/// <param name="percentage">Percentage.</param>
	void CapsSpawnPointAddList(List<Transform> fromPoint, List<Transform> toPoint, int numberOfPoint, float percentage)
	{
		// The passed-in count is overwritten here by the same floor-of-percentage rule used for
		// static points.
		numberOfPoint = (int)((fromPoint.Count / 100.0f) * percentage);
		for (int i = 0; i < numberOfPoint; i++) 
		{
			int chosenIndex = Random.Range(0,fromPoint.Count);
			Transform fromPointTransform = fromPoint[chosenIndex]; 
			
			if( !toPoint.Contains(fromPointTransform))
			{
				toPoint.Add(fromPointTransform);				
			}
			else
			{
				i--;
			}			
		}
	}

	private void PlaceObstacles()
    {
		#region Static Obstacle

		foreach (Transform selectedPoint in chosenStaticList) 
		{
			// The point name lets the pool keep BeerChart off the centre points.
			GameObject generatedObstacle = ObstacleManager.Instance.GetRandomObstacle (ObstacleManager.ObstacleTypes.kStatic, selectedPoint.name);
			// A null result, from an exhausted or unsuitable pool, leaves the point empty.
			if (generatedObstacle) 
			{				
				generatedObstacle.transform.position = selectedPoint.position;
				// The point's pitch and roll are kept; yaw faces the obstacle back along the segment.
				generatedObstacle.transform.rotation = Quaternion.Euler (selectedPoint.eulerAngles.x, this.transform.localEulerAngles.y + 180, selectedPoint.eulerAngles.z);
				generatedObstacle.SetActive (true);			
			}
		}
		#endregion

		#region
		foreach (Transform selectedPoint in chosenDynamicList) 
		{
			GameObject generatedObstacle = ObstacleManager.Instance.GetRandomObstacle (ObstacleManager.ObstacleTypes.kDynamic, null);
			if (generatedObstacle) 
			{				
				generatedObstacle.transform.position = selectedPoint.position;
				generatedObstacle.transform.rotation = Quaternion.Euler (selectedPoint.rotation.x, this.transform.localEulerAngles.y + 180, selectedPoint.rotation.z);
				generatedObstacle.SetActive (true);		
			}
		}
		#endregion

		EnableObstacle (chosenStaticCapsFiveStrightList, ObstacleManager.ObstacleTypes.kFiveStrightCaps);	
     
        // Turning itself off after placing is what lets the next OnEnable run a new placement.
        gameObject.SetActive(false);
    }

	void EnableObstacle(List<Transform> pointList,ObstacleManager.ObstacleTypes type)
	{	
		
		foreach (Transform selectedPoint in pointList) 
		{
			GameObject generatedObstacle = ObstacleManager.Instance.GetRandomObstacle (type, selectedPoint.name);
			if (generatedObstacle) 
			{				
				generatedObstacle.transform.position = selectedPoint.position;
				generatedObstacle.transform.rotation = Quaternion.Euler (selectedPoint.rotation.x, this.transform.localEulerAngles.y + 180, selectedPoint.rotation.z);
				generatedObstacle.SetActive (true);

				// Any child left inactive from earlier use is switched back on, so a reused cap
				// group shows all its caps.
				foreach(Transform cap in generatedObstacle.transform)
				{
					if(!cap.gameObject.activeSelf)
					{
						cap.gameObject.SetActive(true);		
					}
				}
			}			
		}	
	}
}
