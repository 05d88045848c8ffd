/*
 * Builds pools of inactive obstacle and cap instances under obstacleHolder at Awake, then hands
 * out inactive ones on request. GetRandomObstacle routes a type and a point name to a pool getter.
 * The getter returns the first inactive instance that suits the point and the player's bike mode,
 * or null. Callers position and activate that instance, and it is back in the pool once
 * deactivated. Placement percentages grow when PlayerManager raises its speed and cab events.
 * Instance is only set in Awake, so other scripts must not use it earlier.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObstacleManager : MonoBehaviour 
{
    public List<GameObject> staticCaps_FiveStright;
    public List<GameObject> staticObstacles; //Obstacles placed on Road
    public List<GameObject> dynamicObstacles;// Vehicle Obstacles
	public List<GameObject> roadCrossingObstacles;//Vehicle Pass in Between Road
	public List<GameObject> rocks_AZ ;//Rock Model
	public List<GameObject> obstaclePlacerArray;//Placed Obstacles at Postion

	public Transform obstacleHolder;//Holder to keep obstacles

	[HideInInspector]
	public List<GameObject> staticCapsFiveStrightList;
	[HideInInspector]
	public List<GameObject> chosenRocksList;
    [HideInInspector]
	public List<GameObject> staticObstacleList; //Obstacles placed on Road
    [HideInInspector]
    public List<GameObject> dynamicObstacleList;//Vehicle Obstacles

	private Singleton gameManager = Singleton.GetInstance ();

	public bool isObstacleVisible = false;
	public bool isAmazonLevel = false;
    /// <summary>
    /// Each percentage is the share of a segment's candidate points that ObstaclePlacer fills; 50
    /// over 10 points gives 5.
    /// </summary>
    public float staticCapsPercentage = 50f;
	public float staticObstaclePercentage = 50f;
	public float dynamicObstaclePercentage = 50f;

    /// <summary>
    /// Pool sizes are fixed; when every instance is active, the getters return null and the point
    /// stays empty.
    /// </summary>
    private int numberOfStaticCap_FiveStright = 20;
	private int numberOfStaticObstacles = 25;
	private int numberOfDynamicObstacles = 8;
	public static ObstacleManager Instance;

    #region EVENT MANAGER

	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps a disabled manager from reacting to
	/// PlayerManager events.
	/// </summary>
	void OnEnable()
	{
		PlayerManager.GameSpeedEvent+=UpdateObstaclePercentage;
		PlayerManager.CabsIncreaseEvent+=UpdateCapsPercentage;
	}

	void OnDisable()
	{
		PlayerManager.CabsIncreaseEvent-=UpdateCapsPercentage;
		PlayerManager.GameSpeedEvent-=UpdateObstaclePercentage;
	}
    #endregion

    void Awake()
    {
        Instance = this;
		GenerateObstacles (staticObstacles, staticObstacleList, numberOfStaticObstacles);
		// The dynamic pool fills 10 seconds later; until then dynamic requests scan an empty list
		// and get null.
		StartCoroutine ("waitAndGenerateVehicle");
		GenerateCaps (staticCaps_FiveStright, staticCapsFiveStrightList, numberOfStaticCap_FiveStright);
    }

	IEnumerator waitAndGenerateVehicle()
	{	
		yield return new WaitForSeconds (10f);
		GenerateObstacles (dynamicObstacles, dynamicObstacleList, numberOfDynamicObstacles);
	}

	/// <summary>
	/// Generates the caps.
	/// </summary>
	/// <param name="fromList">From list.</param>
	/// <param name="toAddList">To add list.</param>
	/// <param name="totalNumber">Total number.</param>
	void GenerateCaps(List<GameObject> fromList, List<GameObject> toAddList, int totalNumber)
	{
		for (int i = 1; i <= totalNumber; i++) 
		{
			// The integer Random.Range excludes its upper bound, so this yields 1 to 4. Prefab 0
			// is chosen about 1 time in 4 and prefab 1 otherwise, so fromList needs at least two
			// entries.
			int randomTypeNumber = Random.Range (1, 5);
			if(randomTypeNumber==1)
			{
				GameObject obstacleToAdd = (GameObject)Instantiate (fromList [0]);
				toAddList.Add (obstacleToAdd);
				obstacleToAdd.transform.parent = obstacleHolder;
				obstacleToAdd.SetActive (false);
			}
			else
			{
				GameObject obstacleToAdd = (GameObject)Instantiate (fromList [1]);
				toAddList.Add (obstacleToAdd);
				obstacleToAdd.transform.parent = obstacleHolder;
				obstacleToAdd.SetActive (false);
			}

		}
	}

    /// <summary>
    /// Generates the obstacles.
    /// </summary>
    /// <param name="fromList">From list.</param>
    /// <param name="toAddList">To add list.</param>
    /// <param name="totalNumber">Total number.</param>
    void GenerateObstacles(List<GameObject> fromList, List<GameObject> toAddList, int totalNumber)
	{
		int listCount = fromList.Count;

		for (int i = 1; i <= totalNumber; i++) 
		{
			// Picks uniformly among the prefabs, so fromList needs at least one; each copy is
			// parented and left inactive until handed out.
			int randomNumber = Random.Range (0, listCount);

			GameObject obstacleToAdd = (GameObject)Instantiate (fromList [randomNumber]);
			toAddList.Add (obstacleToAdd);
			obstacleToAdd.transform.parent = obstacleHolder;
			obstacleToAdd.SetActive (false);
		}
	}

	/// <summary>
	/// Gets the random rocks.
	/// </summary>
	/// <returns>The random rocks.</returns>
	/// <param name="_obstacleType">_obstacle type.</param>
	public GameObject GetRandomRocks(ObstacleTypes _obstacleType)
	{
		// Only kStatic searches the rock list; any other type, or all rocks active, gives null.
		if (_obstacleType == ObstacleTypes.kStatic) 
		{
			foreach (GameObject _rocks in chosenRocksList) 
			{
				if (!_rocks.activeInHierarchy) 
				{
					return _rocks;
				} 
			}
		} 
		return null;
	}

	/// <summary>
	/// Gets the object.
	/// </summary>
	/// <returns>The object.</returns>
	/// <param name="gameobjectList">Gameobject list.</param>
	/// <param name="obstaclePlacePointName">Obstacle place point name.</param>
	GameObject getObject(List<GameObject> gameobjectList,string obstaclePlacePointName)
	{
		// First-fit in list order: the earliest inactive instance that passes the name rules below
		// wins.
		foreach (GameObject _gameObject in gameobjectList) 
		{
			if(!_gameObject.activeInHierarchy)
			{
				if(_gameObject.transform.name.Equals("BeerChart(Clone)"))
				{
					// A BeerChart is not placed at points Center1 to Center6, and the scan moves
					// on. At "Center3", an inactive BeerChart is skipped and a later inactive
					// barricade is returned instead.
					switch(obstaclePlacePointName)
					{
					case "Center1":
					case "Center2":
					case "Center3":
					case "Center4":
					case "Center5":
					case "Center6":
						break;

					default:
						return _gameObject;
					}					
				}
				else if(_gameObject.transform.name.Equals("BarricadeSlide(Clone)"))
				{
					// In bike mode BarricadeSlide instances are passed over.
					if(!PlayerManager.Instance.isBikemode)
					{
						return _gameObject;
					}
				}
				else
				{
					return _gameObject;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Gets the dynamic object.
	/// </summary>
	/// <returns>The dynamic object.</returns>
	/// <param name="gameobjectList">Gameobject list.</param>
	GameObject getDynamicObject(List<GameObject> gameobjectList)
	{
		foreach (GameObject _gameObject in gameobjectList) 
		{
			if(!_gameObject.activeInHierarchy)
			{
				return _gameObject;
			}
		}
		return null;
	}

	/// <summary>
	/// Gets the caps object.
	/// </summary>
	/// <returns>The caps object.</returns>
	/// <param name="gameobjectList">Gameobject list.</param>
	/// <param name="placePointName">Place point name.</param>
	GameObject getCapsObject(List<GameObject> gameobjectList,string placePointName)
	{
		foreach (GameObject _gameObject in gameobjectList) 
		{
			if(!_gameObject.activeInHierarchy)
			{

				// Matching uses both the point name and the clone name. In bike mode a "Ushape"
				// point takes a Caps5Prefab rather than the U-shape barricade set. A point whose
				// name matches no rule always gets null.
				if(PlayerManager.Instance.isBikemode) // True (Bike)
				{					
					if(placePointName == "Coin5" || placePointName=="Ushape"  )
					{
						if(_gameObject.transform.name=="Caps5Prefab(Clone)"  )
						{
							return _gameObject;
						}
					}
					
					if(placePointName == "Coin3")
					{
						if(_gameObject.transform.name=="Caps3Prefab(Clone)" )
						{
							return _gameObject;
						}
					}	
				}
				else //False (Car)
				{
					if(placePointName == "Coin3")
					{
						if(_gameObject.transform.name=="Caps3Prefab(Clone)" )
						{
							return _gameObject;
						}
					}
					

					if(placePointName == "Coin5")
					{
						if(_gameObject.transform.name=="Caps5Prefab(Clone)" )
						{
							return _gameObject;
						}
					}

					if(placePointName == "Ushape")
					{
						if(_gameObject.transform.name=="UShapeCapsWithBaricadeObstacles(Clone)" )
						{
							return _gameObject;
						}
					}
				}				
			}
		}
		return null;
	}

    public GameObject GetRandomObstacle(ObstacleTypes _obstacleType, string placePointname)
    {
        // kRoadCrossing and any unlisted type fall to null; the dynamic pool ignores the point
        // name.
        switch (_obstacleType)
        {
            case ObstacleTypes.kStatic:
                return getObject(staticObstacleList,placePointname);

            case ObstacleTypes.kDynamic:
                return getDynamicObject(dynamicObstacleList);

		case ObstacleTypes.kFiveStrightCaps:
			return getCapsObject(staticCapsFiveStrightList,placePointname); 	

            default:
                return null;
        }
    }
	  
    #region Events

    void UpdateCapsPercentage()
    {
        // The check runs before the add, so from 50 the value climbs 98 to 101 and then stops.
        if (staticCapsPercentage <= 100) {
            staticCapsPercentage += 3;     
        }
    }

	void UpdateObstaclePercentage()
	{
        // From 50, the static share stops at exactly 90; the dynamic share goes 84 to 86 and then
        // stops.
        if (staticObstaclePercentage < 90) {
            staticObstaclePercentage += 2;     
        }

        if (dynamicObstaclePercentage < 85) {
            dynamicObstaclePercentage += 2;
        }
    }
    #endregion

    public enum DodgeType {kJump = 1, kSlide = 2,kNone = 3 }
   
	public enum Obstacle {kBarricade = 1, kBarricadeThin = 2, kManHole = 3, kBus = 4, kTruck = 5, kTram = 6,
		kHummer=7,kFordGT=8}

	public enum ObstacleTypes {kStatic = 1, kDynamic = 2, kRoadCrossing = 3,kFiveStrightCaps = 4}

	public enum Caps {kCaps = 1}
   
}
