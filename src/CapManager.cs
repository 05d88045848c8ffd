/*
 * Pools cap objects. Awake fills capsList with 50 clones of randomly chosen prefabs, parented
 * under capsHolder and inactive, and GetRandomCaps hands out the first inactive one. Callers
 * activate what they receive, and deactivating an object makes it available again.
 */
using UnityEngine;
using System.Collections.Generic;

public class CapManager : MonoBehaviour {
	public List<GameObject> caps;
	[HideInInspector]
	public List<GameObject> capsList;
	public Transform capsHolder;
	public static CapManager Instance;
	public enum CapType {KCap=1}
	private int numberOFCaps = 50;
	
	void  Awake () {
		Instance = this;
		GenerateCaps(caps,capsList,numberOFCaps);
	}
	
	void  Start () {
	}
	
	void  Update () {
	}

	void GenerateCaps(List<GameObject> fromList,List<GameObject> toAddList,int totalNumber)
	{
		int prefabCount = fromList.Count;
		// Counts from 1 to totalNumber inclusive, so exactly totalNumber clones are made.
		for (int i = 1; i <= totalNumber; i++) {
			int randIndex = Random.Range (0, prefabCount);
			GameObject go = (GameObject)Instantiate (fromList [randIndex]);
			toAddList.Add (go);
			go.transform.parent = capsHolder;			
			go.SetActive (false);
		}		
	}
	
	public GameObject GetRandomCaps(CapType _capType)
	{
		switch (_capType) {
		case CapType.KCap:return getObject (capsList);
		}	
		return null;
	}
	
	private GameObject getObject(List<GameObject> gameobjectList)
	{
		foreach (GameObject go in gameobjectList) {
			// Returns null once all clones are active.
			if(!go.activeInHierarchy)return go;
		}		
		return null;
	}
}
