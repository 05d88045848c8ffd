/*
 * While enabled, spins the object about its local up axis each frame by wheelRotationSpeed times
 * Time.maximumDeltaTime degrees.
 */
using UnityEngine;
using System.Collections;

public class ShieldParticleEffectRotate : MonoBehaviour {
	public int wheelRotationSpeed = 1;
	
	void OnEnable()
	{
		StartCoroutine (UpdateRotation());
	}

	IEnumerator UpdateRotation()
	{
		while(true)
		{
			transform.Rotate(Vector3.up, wheelRotationSpeed * Time.maximumDeltaTime);
			yield return null;
		}
	}
	
	
}
