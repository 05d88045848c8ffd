/*
 * When enabled, hides every monkey and light-ray marker point, then on level 3 scatters the
 * monkeys and light rays onto randomly chosen free points. A point's active flag serves as its
 * taken mark: each placement activates the point it uses, and later picks skip active points. A
 * placed object copies the point's position and rotation and is then activated.
 */
using UnityEngine;

public class AzEnvironments : MonoBehaviour {

	public Transform[] monkeyPoints;
	public GameObject[] monkeys;

	public Transform[] lightRayPoints;
	public GameObject[] lightRays;

	public GameObject bridge_AMZ;

	public int level;
	
	void OnEnable()
	{
		if(monkeyPoints != null)
		{
			foreach(Transform t in monkeyPoints)
			{
				t.gameObject.SetActive(false);
			}
		}
		if(lightRayPoints != null)
		{
			foreach(Transform t in lightRayPoints)
			{
				t.gameObject.SetActive(false);
			}
		}
		if(level == 3)
		{
		if(monkeys != null)
		placeMonkeys();
		if(lightRays != null)
		placeLight();
		}
	}

	void placeMonkeys()
	{
		for(int i = 0;i <monkeys.Length; i++)
		{
			// The integer Random.Range excludes its upper bound, so pointIndex runs from 0 to
			// monkeyPoints.Length - 1.
			int pointIndex = 	Random.Range(0,monkeyPoints.Length); 
			if(!monkeyPoints[pointIndex].gameObject.activeSelf)
			{
				monkeys[i].SetActive(false);
				monkeys[i].name = "Monkey";
				if(monkeyPoints [pointIndex].name == "OnTree" )
				{
				 	// With a bridge present, a monkey that draws an "OnTree" point stays inactive
				 	// and the point stays free, and the loop moves on to the next monkey.
				 	if(bridge_AMZ != null)
					continue;	
					monkeys[i].name = "MonkeyOnTree";
				}
				monkeyPoints[pointIndex].gameObject.SetActive(true);
				monkeys[i].transform.position = monkeyPoints[pointIndex].transform.position;
				monkeys[i].transform.rotation = monkeyPoints[pointIndex].transform.rotation;
				monkeys[i].SetActive(true);
			}
			else
			{
				// A taken point makes the loop retry the same monkey index with a new random pick.
				i--;
			}
		}
	}

	void placeLight()
	{
		for(int i = 0;i <lightRays.Length; i++)
		{
			int pointIndex = 	Random.Range(0,lightRayPoints.Length); 
			if(!lightRayPoints[pointIndex].gameObject.activeSelf)
			{
				lightRayPoints[pointIndex].gameObject.SetActive(true);
				lightRays[i].transform.position = lightRayPoints[pointIndex].transform.position;
				lightRays[i].transform.rotation = lightRayPoints[pointIndex].transform.rotation;
				lightRays[i].SetActive(true);
			}
			else
			{
				// As with the monkeys, a taken point sends the same light ray back for another
				// random pick.
				i--;
			}
		}
	}
}
