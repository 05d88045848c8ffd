using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Hides a star's image and animation for delayTime seconds, which staggers the stars.
/// </summary>
public class StarsControll : MonoBehaviour
{
	public float delayTime;

	void Awake()
	{
		//disableing the image component and animator component
		this.gameObject.GetComponent<Image>().enabled = false;
		this.gameObject.GetComponent<Animator>().enabled = false;
		// Requires an Image and an Animator on the same object, otherwise GetComponent returns
		// null and this throws.
		StartCoroutine(ActivatThis());
	}

	IEnumerator ActivatThis()
	{
		//waiting some time and activate the image component and animator component
		yield return new WaitForSeconds(delayTime);
		this.gameObject.GetComponent<Image>().enabled = true;
		this.gameObject.GetComponent<Animator>().enabled = true;
	}
}
