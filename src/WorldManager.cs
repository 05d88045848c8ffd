/*
 * Activates every object in Paths when the component wakes.
 */
using UnityEngine;

public class WorldManager : MonoBehaviour {

	public GameObject[] Paths;
	public static WorldManager Instance;
	void Awake () {
		foreach(GameObject path in Paths)
		{
			path.SetActive(true);
		}
	
	}
}
