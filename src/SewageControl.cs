/*
 * Manhole obstacle whose lid closes on enable and stays open only if its roll succeeds. On enable
 * it turns the lid to closed and disables the lid's collider. The first time a 60-unit ray
 * backwards along rayPoint hits "MoveCar", it rolls once. On success it swings the lid open,
 * enables the lid collider and plays a random manhole sound.
 */
using UnityEngine;

public class SewageControl : ObstacleMainClass 
{
    public GameObject lid;
    public float speed;
	bool shouldAnimate = false;
	public AudioClip[] manHoleSounds;

    void OnEnable()
    {
		shouldAnimate = false;
        iTween.RotateTo(lid, iTween.Hash("x", 0f, "y", 180f, "z", 0f, "time", 0.2f, "easeType", "linear", "loopType", "none", "islocal", true));
        lid.collider.enabled = false;       
    }

    void Update()
    {        
		RaycastHit hit;
		if (Physics.Raycast (rayPoint.position, -rayPoint.forward, out hit, 60f)) 
		{
			if (hit.transform.name.Equals ("MoveCar") && !shouldAnimate) 
			{
				// Range(0, 50) gives 0 to 49, so values below 30 open the lid 60 percent of the
				// time. shouldAnimate limits this to one roll per activation.
				int chance = Random.Range (0, 50);
				shouldAnimate = true;
				if (chance < 30) 
				{
					iTween.RotateTo (lid, 
					        iTween.Hash ("x", 90, "speed", speed, "easeType", "spring", "islocal", true));
					lid.collider.enabled = true;
					audio.PlayOneShot (manHoleSounds [Random.Range (0, manHoleSounds.Length)]);
				}
			}
		}
		
    }   
}
