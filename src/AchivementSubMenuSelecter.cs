/*
 * Shows and hides the achievement button and the fullMaskButton object as a pair. Clicking the
 * achievement button toggles both, and any other button hides both.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchivementSubMenuSelecter : MonoBehaviour
{
	public GameObject achieveButton;
	public GameObject fullMaskButton;

	public List<GameObject> remainingButtonList;

	// Use this for initialization
	void Start ()
	{
	
	}
	

	public void OnAchieveBtnClick()
	{
		ShowAchieveSubMenu();
	}

	public void OtherButtonClick()
	{
		achieveButton.SetActive(false);
		fullMaskButton.SetActive(false);
	}

	void ShowAchieveSubMenu()
	{
		// The achievement button's own state decides the direction. Both objects stay in step only
		// if they start in the same state.
		if(achieveButton.activeSelf)
		{
			achieveButton.SetActive(false);
			fullMaskButton.SetActive(false);
		}
		else
		{
			achieveButton.SetActive(true);
			fullMaskButton.SetActive(true);
		}
	}
}
