/*
 * Controls a pooled gem pickup. It hides itself after 200 seconds, or as soon as a 10-unit forward
 * ray on layerMask hits an object named MoveCar. When PlayerManager raises
 * gemsParticleEffectEnable, it shows a brief particle effect.
 */
using UnityEngine;
using System.Collections;

public class PowerUpGemsMainClass : MonoBehaviour {
	public Transform rayPoint;
	public LayerMask layerMask;
	public GameObject gemsParent;
	public GameObject gemsParticleEffect;
	
	void OnEnable() {
		// Restarting by name resets the 200-second timer each time the pooled object is reused.
		StopCoroutine ("Disable");
		StartCoroutine("Disable");
		gemsParticleEffect.SetActive(false);
	}
	void OnDisable ()
	{
		StopCoroutine ("Disable");
	}
	void LateUpdate()
	{
		RaycastHit hit;
		if (rayPoint) {
			if (Physics.Raycast (rayPoint.position, rayPoint.forward, out hit, 10f, layerMask)) {
				Debug.DrawRay(transform.position, rayPoint.forward, Color.green);
				if(hit.transform.name.Equals("MoveCar")) {
					StopCoroutine ("Disable");
					gameObject.SetActive(false);
				}
			}
		}
	}
	
	void Update(){
		if(PlayerManager.Instance.gemsParticleEffectEnable)
		{
			gemsParticleEffect.SetActive(true);
			// The first instance to see the flag clears it, so instances updated after it in that
			// frame skip the effect.
			PlayerManager.Instance.gemsParticleEffectEnable = false;
			StartCoroutine("CloseGemsParticleEffect");
		}
	}

	IEnumerator CloseGemsParticleEffect()
	{
		// gemsParent disappears for 0.2 seconds, starting 0.05 seconds after the effect shows.
		yield return new WaitForSeconds(0.05f);
		gemsParent.SetActive(false);
		yield return new WaitForSeconds(0.2f);
		gemsParent.SetActive(true);
	}

	IEnumerator Disable()
	{
		
		yield return new WaitForSeconds(200f);
		gameObject.SetActive(false);		
	}
	
}
