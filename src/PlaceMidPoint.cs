/*
 * Two seconds after being enabled, copies the x and z world positions of its three lane markers
 * into PlayerManager's mid-point fields.
 */
using UnityEngine;
using System.Collections;

public class PlaceMidPoint : MonoBehaviour {
	public int midPointNum;
	
	public Transform midPointLane1;
	public Transform midPointLane2;
	public Transform midPointLane3;

	void OnEnable()
	{		
		StartCoroutine ("CallMidPoint");
	}

	IEnumerator CallMidPoint()
	{
		yield return new WaitForSeconds (2f);
		ChangeMidPoint (midPointNum);
	}

	public void ChangeMidPoint(int block)
	{
		// Nothing is copied when PlayerManager has no instance or the first marker is unassigned.
		if(PlayerManager.Instance != null && midPointLane1 != null)
		{
			PlayerManager.Instance.midPointLaneX1 = midPointLane1.position.x;
			PlayerManager.Instance.midPointLaneX2 = midPointLane2.position.x;
			PlayerManager.Instance.midPointLaneX3 = midPointLane3.position.x;

			PlayerManager.Instance.midPointLaneZ1 = midPointLane1.position.z;
			PlayerManager.Instance.midPointLaneZ2 = midPointLane2.position.z;
			PlayerManager.Instance.midPointLaneZ3 = midPointLane3.position.z;
		}	
	}
}
