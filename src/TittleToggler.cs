/*
 * Mirrors this object's active state onto two lists. Enabling it hides DeactivateObjects and then
 * shows ActivateObjects. Disabling it reverses both, so each listed object returns to the opposite
 * state.
 */
using UnityEngine;
using System.Collections.Generic;

public class TittleToggler : MonoBehaviour {

	public List<GameObject> ActivateObjects;
	public List<GameObject> DeactivateObjects;


	void OnEnable () 
	{
		if(DeactivateObjects.Count != 0)
		{
			for (int i=0; i < DeactivateObjects.Count; i++)
			{
				DeactivateObjects[i].SetActive(false);

			}

		}
		if(ActivateObjects.Count != 0)
		{
			for (int i=0; i < ActivateObjects.Count; i++)
			{
				ActivateObjects[i].SetActive(true);
			}
				

		}

	}

	void OnDisable () 
	{
		if(DeactivateObjects.Count != 0)
		{
			for (int i=0; i < DeactivateObjects.Count; i++)
			{
				DeactivateObjects[i].SetActive(true);
				
			}
			
		}
		if(ActivateObjects.Count != 0)
		{
			for (int i=0; i < ActivateObjects.Count; i++)
			{
				ActivateObjects[i].SetActive(false);
			}
			
			
		}
	}
}
