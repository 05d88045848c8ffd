/*
 * Pools floating UI texts in three lists, where a text is free while inactive in the hierarchy.
 * FeedbackText fills and activates a free text of the given type. For type 3 it also runs a
 * coroutine that shows the power-up effect named by the text and hides it after a fixed time. The
 * int types match the enum values, which start at 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class FeedbackManager : MonoBehaviour {

	public enum textType
	{
		damageType = 1,
		coinType,
		effectType
	}

	public static FeedbackManager Instance;

	public List<Text> damageTextList;
	public List<Text> coinTextList;
	public List<Text> effectTextList;

	public GameObject explosionEffect;
	public GameObject fireEffect;
	public GameObject powerShotEffect;

	public ParticleSystem buttonParticleEffects;
	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Gets the feedback text.
	/// </summary>
	public Text GetFeedbackText(int type)
	{
		if(type == 1)
		{
			foreach(Text _target in damageTextList)  {
				
				if(!_target.gameObject.activeInHierarchy)
				{
					return _target;
				}
				
			}
		}

		if(type == 2)
		{
			foreach(Text _target in coinTextList)  {
				
				if(!_target.gameObject.activeInHierarchy)
				{
					return _target;
				}
			}
		}

		if(type == 3)
		{
			foreach(Text _target in effectTextList)  {
				
				if(!_target.gameObject.activeInHierarchy)
				{
					return _target;
				}
			}
		}
		// Null comes back for a type outside 1 to 3, or when every text of that type is active.
		return null;
	}
	/// <summary>
	/// Sets the floating text based on the type of the text.
	/// </summary>
	public void FeedbackText(string _text , int _type)
	{
		Text _feedbackText = GetFeedbackText(_type);
		// With no free text the message is dropped, but a type 3 effect still starts below.
		if(_feedbackText)
		{
			_feedbackText.text = _text;
			_feedbackText.gameObject.SetActive(true);
		}

		//Particle effects according to the poweups
		if(_type == 3)
		{
			StartCoroutine(ShowParticales(_text));
		}

	}

	public void ParticalesActivation(bool _switch)
	{
	}


	IEnumerator ShowParticales(string powerType)
	{
		// Only these exact upper-case strings start an effect, and any other text shows none.
		if(powerType == "BAZOOKA")
		{
			explosionEffect.SetActive(true);
			yield return new WaitForSeconds(2.0f);
			explosionEffect.SetActive(false);
		}

		if(powerType == "FIREBALL")
		{
			// The local position is stored so that the tween's 2000-unit shift along x can be
			// undone before hiding.
			Vector3 initialPos = fireEffect.transform.localPosition;
			fireEffect.SetActive(true);
			iTween.MoveBy(fireEffect,iTween.Hash("x", 2000f , "easeType","linear", "time",2f));
			// The wait is one second longer than the 2-second tween, so the move ends before the
			// position is reset.
			yield return new WaitForSeconds(3f);
			fireEffect.transform.localPosition = initialPos;
			fireEffect.SetActive(false);
		}

		if(powerType == "POWERSHOT")
		{
			powerShotEffect.SetActive(true);
			yield return new WaitForSeconds(2.0f);
			powerShotEffect.SetActive(false);
		}
	}

}
