/*
 * While this object is enabled, the GraphicRaycaster on every listed canvas is off, so those
 * canvases take no UI clicks. Disabling the object turns them back on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIRayCastBlocker : MonoBehaviour
{
	public List<Canvas> blockCanvases;

	private void OnEnable()
	{
		for(int i = 0; i < blockCanvases.Count; i++)
		{
			blockCanvases[i].GetComponent<GraphicRaycaster>().enabled = false;
		}
	}

	private void OnDisable()
	{
		for(int i = 0; i < blockCanvases.Count; i++)
		{
			// This turns every raycaster on, even one that was already off before OnEnable ran.
			blockCanvases[i].GetComponent<GraphicRaycaster>().enabled = true;
		}
	}
}
