/*
 * Each frame, plays the walk clip on the two named characters, unless the girl is seated and not
 * walking. While canwalk is set, it also moves them 1.5 units per second.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour {

	public bool canwalk;
	public bool canSit;
	
	// Update is called once per frame
	void Update () {
		if(this.gameObject.name == "City@Person@V01")
		{
			if(canwalk)
			{
				animation.Play("Walk@V01");
				// Space.World makes Vector3.forward the world +Z axis, so the character's own
				// rotation does not change the direction of travel.
				transform.Translate(Vector3.forward * 1.5f * Time.deltaTime,Space.World);
			}
			else
			{
			animation.Play ("Walk@V01");
			}
			
		}
		if(this.gameObject.name == "Girl_Character")
		{
			if(canwalk)
			{
				animation.Play ("fWalk@V01");
				transform.Translate(Vector3.forward  * 1.5f * Time.deltaTime,Space.World);
			}
			else if(!canSit)
			{
				animation.Play ("fWalk@V01");
			}
		}
	}
}
