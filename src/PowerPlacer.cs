/*
 * Places pooled power-ups on the road each time the object is enabled, if PlayerManager allows it.
 * ChoosePowerUp waits a second and clears the flag. It then draws candidate spawn points from
 * totalpowerSpawn, picks a subset of those and shifts each picked point into a random lane.
 * Finally it takes one pooled power-up from PowerUpManager per picked point. The point counts come
 * from PowerUpManager's spawnPercent and powerPercent, and every power-up taken is activated
 * together at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PowerPlacer : MonoBehaviour
{
	public Transform[] totalpowerSpawn;
	public int level;

	List<Transform> maxpowerSpawn = new List<Transform>();

	List<Transform>	selectedPoints = new List<Transform>();
	List<GameObject> selectedPowers = new List<GameObject>();

	[HideInInspector]
	public int maxLimit;

	[HideInInspector]
	public float healthPercentage;
	[HideInInspector]
	public float bulletPercentage;

	int[] powerupValueSegregation = new int[4];

	Singleton gameManager = Singleton.GetInstance();

	void OnEnable ()
	{
		// Both checks must pass; with no PlayerManager instance nothing is placed.
		if(PlayerManager.Instance != null)
			if(PlayerManager.Instance.isPowerUpEnable)
				StartCoroutine ("ChoosePowerUp");
	}

	IEnumerator ChoosePowerUp ()
	{
		yield return new WaitForSeconds (1f);
		// Clearing the flag at once means another enable places nothing until something sets it
		// again.
		PlayerManager.Instance.isPowerUpEnable = false;
		IDictionary powerUpgradeDetails = (IDictionary)gameManager.playerDetailsDict["Upgrades"];
		// Resetting local x undoes the lane offset PlacePowerupPoints added on the previous run,
		// so offsets do not build up on the reused spawn points.
		foreach (Transform point in totalpowerSpawn) {
		Vector3 temp = point.localPosition;
		temp.x = 0.0f;
		point.localPosition = temp;
		}
		maxpowerSpawn.Clear ();
		selectedPoints.Clear ();
		selectedPowers.Clear ();
		int numberOfCandidatePoints = PowerUpManager.Instance.spawnPercent;
		int numberOfPointsChosen =	PowerUpManager.Instance.powerPercent;
		
		// With more than one point to pick, the first half of each draw comes from the first half
		// of the list and the rest from the second half, spreading picks along the road; e.g. 4
		// candidates from 10 points gives two from indices 0 to 4 and two from 5 to 9.
		if (numberOfPointsChosen > 1) {
		for (int i = 0; i < numberOfCandidatePoints; i++) {
			int selected;
			if (i < numberOfCandidatePoints / 2)
				selected = Random.Range (0, totalpowerSpawn.Length / 2);
			else 
				selected = Random.Range (totalpowerSpawn.Length / 2, totalpowerSpawn.Length);
			Transform point = totalpowerSpawn [selected];
			
			if (!maxpowerSpawn.Contains (point)) {
				maxpowerSpawn.Add (point);
			} else {
				// A repeated point is redrawn by undoing the increment, so the loop ends only once
				// that many distinct points are found, which needs enough distinct points in each
				// half.
				i--;
			}
		}
		
		for (int i = 0; i < numberOfPointsChosen; i++) {
			int pointNo;
			if (i < numberOfPointsChosen / 2)
				pointNo = Random.Range (0, maxpowerSpawn.Count / 2);
			else
				pointNo = Random.Range (maxpowerSpawn.Count / 2, maxpowerSpawn.Count);
			
			Transform pickedPoint = maxpowerSpawn [pointNo];
			
			if (!selectedPoints.Contains (pickedPoint)) {
				selectedPoints.Add (pickedPoint);
			} else {
				i--;
			}
		}
					
		}
		else {
			for(int i=0;i<numberOfCandidatePoints; i++)
			{
				int selected = Random.Range(0, totalpowerSpawn.Length );
				Transform point = totalpowerSpawn[selected];
				
				if(!maxpowerSpawn.Contains(point))
				{
					maxpowerSpawn.Add(point);
				}
				else 
				{
					i--;
				} 
			}
			
			for(int i=0;i<numberOfPointsChosen; i++)
			{
				int pointNo = Random.Range(0, maxpowerSpawn.Count );

				Transform pickedPoint= maxpowerSpawn[pointNo];
				
				if(!selectedPoints.Contains(pickedPoint))
				{
					selectedPoints.Add(pickedPoint);
				}
				else 
				{
					i--;
				} 
			}
		}
		//Place all the selected power ups on the road
		PlacePowerupPoints();
		
		// Random.Range(1,5) yields 1 to 4, and cases 2, 3 and 4 all take Tequila or Sprite (6 or
		// 7), so three draws in four give one of those and one in four gives a type from 1 to 5.
		for (int i=0; i<numberOfPointsChosen; i++) {
			GameObject powerUp = null;
				switch (Random.Range(1,5)) {
				    case 1:
						powerUp = ChoosePowerUpForRandomRange(Random.Range(1,6));
						if(powerUp!=null)
						{
							// Only bike mode lowers these types by 2.5 units, while case 2 and
							// BadPowerUPEnable always lower theirs.
							if(PlayerManager.Instance.isBikemode)
							{
								powerUp.transform.position = new Vector3(selectedPoints[i].position.x, selectedPoints[i].position.y - 2.5f, selectedPoints[i].position.z);
								powerUp.transform.rotation = selectedPoints [i].rotation;
							}
							else
							{
								powerUp.transform.position = selectedPoints [i].position;
								powerUp.transform.rotation = selectedPoints [i].rotation;
							}
							
						}
						break;
					case 2:
						powerUp = ChoosePowerUpForRandomRange(Random.Range(6, 8));
						if(powerUp!=null)
						{
							powerUp.transform.position = new Vector3(selectedPoints[i].position.x, selectedPoints[i].position.y - 2.5f, selectedPoints[i].position.z);
							powerUp.transform.rotation = selectedPoints [i].rotation;
						}
						break;
					case 3:
						BadPowerUPEnable(ref powerUp, i);
						break;
					case 4:
						BadPowerUPEnable(ref powerUp, i);
						break;
				}
				// Null means that type's pool had no inactive copy left, so this point stays
				// empty.
				if (powerUp != null) {
						selectedPowers.Add (powerUp);				
				}
		}
		

		for (int i=0; i<selectedPowers.Count; i++) {
			selectedPowers [i].transform.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Shared body of cases 3 and 4: fills badPower through ref with a Tequila or Sprite copy and
	/// places it 2.5 units below point i.
	/// </summary>
	void BadPowerUPEnable(ref GameObject badPower, int i)
	{
		badPower = ChoosePowerUpForRandomRange(Random.Range(6, 8));
		if(badPower!=null)
		{
			badPower.transform.position = new Vector3(selectedPoints[i].position.x, selectedPoints[i].position.y - 2.5f, selectedPoints[i].position.z);
			badPower.transform.rotation = selectedPoints[i].rotation;
		}
	}

	/// <summary>
	/// Maps 1 to 7 onto one pool each and returns its first inactive copy; any other number, or a
	/// pool with every copy in use, gives null.
	/// </summary>
	public GameObject ChoosePowerUpForRandomRange(int _powerNo)
	{
		GameObject powerUp = null;
		switch(_powerNo)
		{
			case 1:
				powerUp = PowerUpManager.Instance.GetPowerUp(PowerUpManager.PowerUpType.Magnet);
				break;
			case 2:
				powerUp = PowerUpManager.Instance.GetPowerUp(PowerUpManager.PowerUpType.CapsDoubler);
				break;
			case 3:
				powerUp = PowerUpManager.Instance.GetPowerUp(PowerUpManager.PowerUpType.BonusScore);
				break;
			case 4:
				powerUp = PowerUpManager.Instance.GetPowerUp(PowerUpManager.PowerUpType.Gems);
				if(powerUp!=null)
					powerUp.collider.enabled =true;
				break;
			case 5:
				powerUp = PowerUpManager.Instance.GetPowerUp(PowerUpManager.PowerUpType.Shield);
				break;
			case 6:
				powerUp = PowerUpManager.Instance.GetPowerUp(PowerUpManager.PowerUpType.Tequila);
				break;
			case 7:
				powerUp = PowerUpManager.Instance.GetPowerUp(PowerUpManager.PowerUpType.Sprite);
				break;
		}

		return powerUp;
	}
	
	void PlacePowerupPoints()
	{
		// Offsets of +3.6, 0 and -3.6 in x; e.g. a point at x 0 that draws index 2 moves to x
		// -3.6. This moves the spawn Transform itself, which is why ChoosePowerUp zeroes local x
		// first.
		float[] lanes = new float[]{3.6f,0.0f,-3.6f};
		foreach(Transform t in selectedPoints)
		{
			int chosenLane = Random.Range(0,lanes.Length);
			t.position = new Vector3(t.position.x+lanes[chosenLane],t.position.y,t.position.z);
		}
		
	}

}
