/*
 * While isBlink is set, the changingArea image cycles through the first three sprites of
 * chaningSprites. A counter grows by timeDuration per second and drops back to zero once it
 * reaches 3.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ShiningEffect : MonoBehaviour
{
	public List<Sprite> chaningSprites;
	public List<GameObject> shiningStars;

	public Image changingArea;
	public float startVal;
	public float endVal;
	public float timeDuration;

	private float currentValue;
	private float nextAdd;

	private int index;
	private bool isBlink = true;

	private float addingRate = 20f; 
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		if(isBlink)
		{
			// The counter's integer part picks the frame. With timeDuration 3, each sprite shows
			// for about a third of a second. The list needs at least three sprites.
			if((int)currentValue == 0)
			{
				changingArea.sprite = chaningSprites[0];
			}
			else if((int)currentValue == 1)
			{
				changingArea.sprite = chaningSprites[1];
			}
			else if((int)currentValue == 2)
			{
				changingArea.sprite = chaningSprites[2];
			}
			else if(currentValue > 2)
			{
				// On the frame of this reset no sprite is set, so sprite 0 appears on the next
				// Update.
				currentValue = 0;
			}

			currentValue += timeDuration * Time.deltaTime;
		}
	}
}
