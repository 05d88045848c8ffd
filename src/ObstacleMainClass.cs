/*
 * Pooled obstacle behaviour that takes itself out of play in two ways. The first is when a ray of
 * up to 10 units along rayPoint's forward axis, on layerMask, hits an object named "MoveCar". The
 * second is 100 seconds after being enabled, if the player has started running. Enabling restarts
 * that countdown and disabling stops it, so a reused instance always gets a fresh timer.
 * ObstacleCollidersType pairs a box collider with its dodge types.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ObstacleCollidersType
{
	public ObstacleManager.DodgeType[] obstacleDodgeType;
	public BoxCollider obstacleColliders;
}

public class ObstacleMainClass : MonoBehaviour 
{
	public ObstacleManager.Obstacle obstacleType;
    public ObstacleManager.DodgeType[] obstacleDodgeType;

    public Transform rayPoint;
	public Transform playerJumpRay;
	public float distanceToDodge;
	public LayerMask layerMask;

	public System.Collections.Generic.List<ObstacleCollidersType> obstacleCollidersType = 
		new System.Collections.Generic.List<ObstacleCollidersType>();

    void OnEnable()
    {
		StartCoroutine ("Disable"); 
    }

	void OnDisable()
	{
		StopCoroutine ("Disable");
	}

	void LateUpdate () 
	{
		RaycastHit hit;
		if (rayPoint && Physics.Raycast(rayPoint.position , rayPoint.forward, out hit, 10f,layerMask.value))
		{		
			Debug.DrawRay (rayPoint.position, rayPoint.forward * 15f);
			if (hit.transform.name.Equals ("MoveCar")) 
			{
				// The name tested is rayPoint's, not this object's; only in bike mode does a
				// "BeerCart" ray point switch the player to the BikeWithThump state.
				if ((rayPoint.name == "BeerCart" )&& (PlayerManager.Instance.isBikemode)) 
				{

					PlayerManager.Instance.playerControllerObjRef.currentState = 
							CharacterMainClass.CharacterState.BikeWithThump;
					SoundManeger.Instance.playerSoundManager.PlaySound("yeahSound");
				}			
				StopCoroutine("Disable");
				gameObject.SetActive(false);

			}
		}		
	}

    IEnumerator Disable() {
        // 50 * 2 gives a 100-second lifetime.
        yield return new WaitForSeconds(50 * 2f);
        if (PlayerManager.Instance.playerStartRun)
        {
            gameObject.SetActive(false);
        }
    }
}
