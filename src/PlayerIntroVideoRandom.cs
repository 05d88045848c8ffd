/*
 * Fires a random trigger on playerAnimator. Given 1, 2 or 3, it picks with even odds one of the
 * two ideal triggers whose number differs from the value. Any other value fires nothing.
 */
using UnityEngine;

public class PlayerIntroVideoRandom : MonoBehaviour {
	public Animator playerAnimator;
	// Use this for initialization
	void Start () {
	
	}

	public void PlayerRandomAnimation(int value)
	{
		switch (value) {
		case 1:
			// With int arguments Random.Range excludes the upper bound, so this yields 0 or 1.
			if(Random.Range(0,2)==0)
			{
				playerAnimator.SetTrigger("ideal2");
			}
			else
			{
				playerAnimator.SetTrigger("ideal3");
			}
			break;
		
		case 2:
			if(Random.Range(0,2)==0)
			{
				playerAnimator.SetTrigger("ideal1");
			}
			else
			{
				playerAnimator.SetTrigger("ideal3");
			}
			break;
			
			
		case 3:
			if(Random.Range(0,2)==0)
			{
				playerAnimator.SetTrigger("ideal2");
			}
			else
			{
				playerAnimator.SetTrigger("ideal1");
			}
			break;
			
		}
	}
}
