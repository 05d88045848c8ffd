/*
 * On enable, plays a random clip picked by whether the parent is named "MonkeyOnTree". On disable,
 * sets the object's own name back to "Monkey".
 */
using UnityEngine;

public class MonkeyMovement : MonoBehaviour {

	void OnEnable () {
		if(gameObject.transform.parent.name == "MonkeyOnTree")
		{
			// Values run from 0 to 4. Both 0 and 4 play Action@V4, giving that clip a two-in-five
			// chance.
			int randomClip = Random.Range(0,5);
			if(randomClip == 1)
			{
				animation.Play("Action@V1");
			}
			else if(randomClip == 2)
			{
				animation.Play("Action@V2");
				
			}
			else if(randomClip == 3)
			{
				animation.Play("Action@V3");
				
			}
			else if(randomClip == 4)
			{
				animation.Play("Action@V4");
				
			}
			else
			{
				animation.Play("Action@V4");
				
			}
		}
		else
		{

		// Values run from 0 to 2. Both 0 and 2 play Action@V5.
		int randomClip = Random.Range(0,3);
		if(randomClip == 1)
		{
			animation.Play("Jump@V1");

		}
		else if(randomClip == 2)
		{
			animation.Play("Action@V5");
		}
		else
			{
			animation.Play("Action@V5");
		}
	}
	}
	void OnDisable () {
		gameObject.name = "Monkey";
	}
}
