/*
 * Each time the object is enabled, a coroutine waits waitTime seconds and then deactivates it.
 */
using UnityEngine;
using System.Collections;

public class DesableJumpParticle : MonoBehaviour {

	public float waitTime;

	void OnEnable () {
        StartCoroutine(Desable());
	}

    IEnumerator Desable()
    {
        yield return new WaitForSeconds(waitTime);
        this.gameObject.SetActive(false);
    }

}
