/*
 * Deactivates the object after a 200-second timer, or sooner once a ray of up to 10 units cast
 * forward from rayPoint against layerMask hits an object named MoveCar.
 */
using UnityEngine;
using System.Collections;

public class PowerUpMainClass : MonoBehaviour 
{
	public Transform rayPoint;
	public LayerMask layerMask;

	void OnEnable()
	{
		// Stopping first keeps re-enabling from running two timers at once.
		StopCoroutine ("Disable");
		StartCoroutine ("Disable");
	}

	void OnDisable()
	{
		StopCoroutine ("Disable");
	}

	void LateUpdate ()
	{
		RaycastHit hit;
		if (rayPoint && Physics.Raycast (rayPoint.position, rayPoint.forward, out hit, 10f, layerMask)) 
		{
			Debug.DrawRay (transform.position, rayPoint.forward, Color.green);
			if (hit.transform.name.Equals ("MoveCar")) 
			{
				StopCoroutine ("Disable");
				gameObject.SetActive (false);
			}
		}
	}

	IEnumerator Disable()
	{
		yield return new WaitForSeconds (200f);
		gameObject.SetActive (false);
	}
}
