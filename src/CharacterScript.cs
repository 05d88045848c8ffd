/*
 * On enable, waits 0.6 s and then places the NPCs. Seated female characters go to the sitting
 * points chosen by the parent model's name, and walkers take positions from one of two spawn sets.
 * A walker may walk only if its yaw rounds to 0 or 180, since CharacterMovement moves along world
 * +Z and only those walkers face along that axis.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterScript : MonoBehaviour {

	public List<GameObject> ObjList = new List<GameObject>(); 
	public List<GameObject> femaleObjList = new List<GameObject>(); 
	public List<Transform> NPCspawns1 = new List<Transform>(); 
	public List<Transform> NPCspawns2 = new List<Transform>(); 
	public List<Transform> NPCsittingA = new List<Transform>(); 
	public List<Transform> NPCsittingB = new List<Transform>(); 

	void OnEnable()
	{
		StartCoroutine("WaitForSomeTimeForPlaceMent");
	}
	IEnumerator WaitForSomeTimeForPlaceMent()
	{
		yield return new WaitForSeconds(0.6f);
		MoveCharacters();
	}
	// Use this for initialization
	void MoveCharacters () {
		if(this.transform.parent.gameObject.name == "Los_Angeles_B_Mdl")
		{
			for( int i = 0; i < NPCsittingB.Count; i++)
			{
				// femaleObjList is indexed in step with the sitting list, so it needs at least as
				// many entries.
				femaleObjList[i].SetActive(true);
				femaleObjList[i].transform.position = NPCsittingB[i].position;
				femaleObjList[i].transform.rotation = NPCsittingB[i].rotation;
				femaleObjList[i].GetComponent<CharacterMovement>().canSit = true;
			}
		}
		else if(this.transform.parent.gameObject.name == "Los_Angeles_A_Mdl")
		{
			for( int i = 0; i < NPCsittingA.Count; i++)
			{
				femaleObjList[i].SetActive(true);
				femaleObjList[i].transform.position = NPCsittingA[i].position;
				femaleObjList[i].transform.rotation = NPCsittingA[i].rotation;
				femaleObjList[i].GetComponent<CharacterMovement>().canSit = true;
			}
		}
		// The result is 0, 1 or 2. Only 1 picks NPCspawns2, while 0 and 2 both pick NPCspawns1, so
		// set 1 is used about two times in three.
		int spawnSet = Random.Range(0,3);
		if(spawnSet == 1)
		{
			for( int i = 0; i < NPCspawns2.Count; i++)
			{
				ObjList[i].transform.position = NPCspawns2[i].position;
				ObjList[i].transform.rotation = NPCspawns2[i].rotation;
			}
		}
		else if(spawnSet == 2)
		{
			for( int i = 0; i < NPCspawns1.Count; i++)
			{
				ObjList[i].transform.position = NPCspawns1[i].position;
				ObjList[i].transform.rotation = NPCspawns1[i].rotation;
			}
		}
		else
		{
			for( int i = 0; i < NPCspawns1.Count; i++)
			{
				ObjList[i].transform.position = NPCspawns1[i].position;
				ObjList[i].transform.rotation = NPCspawns1[i].rotation;
			}
		}
		// Every walker is activated here, whichever spawn set placed it.
		foreach(GameObject person in ObjList)
		{
			person.SetActive(true);
			int EngulerY = 0;
			// eulerAngles.y lies in 0 to 360, so a yaw of 179.3 rounds up to 180 and walks, while
			// a yaw of 90 stands still.
			EngulerY = Mathf.CeilToInt(person.gameObject.transform.eulerAngles.y);
			
			if(EngulerY == 180 || EngulerY == -180 || EngulerY == 0)
			{
				person.GetComponent<CharacterMovement>().canwalk = true;
			}
			else
			{
				person.GetComponent<CharacterMovement>().canwalk = false;
			}
		}
	}
}
