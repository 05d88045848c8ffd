/*
 * Plays one pass-by sound per enable when a ray cast from a vehicle's ray point hits an object
 * named MoveCar while the player is alive. The ray point's own name picks the car, bus or auto
 * sound through PlayerSoundManager.
 */
using UnityEngine;

public class DynamicObstacleSoundManager : MonoBehaviour 
{

	public Transform vehicleFrountRayPoint;
	public LayerMask layerMask;
	public float rayDetection;

	private bool dynamicVehicleReachFrount = false;


	void OnEnable()
	{
		// Clearing the flag on each enable lets the vehicle play its sound once more every time it
		// is enabled.
		dynamicVehicleReachFrount = false;
	}

	void Update()
	{
		RaycastHit hit;
		// The ray runs along -forward, behind the ray point, up to rayDetection units and only
		// against layerMask. The flag stops the sound repeating in later frames.
		if(Physics.Raycast(vehicleFrountRayPoint.position,-vehicleFrountRayPoint.forward, out hit,rayDetection,layerMask)
		   &&  !dynamicVehicleReachFrount && !PlayerManager.Instance.isDead && hit.transform.name.Equals("MoveCar"))
		{
			switch (vehicleFrountRayPoint.transform.name) {
		
			case "CarRayPoint":

				PlayerSoundManager.Instance.PlaySound("CarPassSound");
				break;

			case "BusRayPoint":

				PlayerSoundManager.Instance.PlaySound("BusPassSound");
				break;

			case "AutoRayPoint":

				PlayerSoundManager.Instance.PlaySound("AutoPassSound");
				break;
			}


			dynamicVehicleReachFrount = true;
		}
	}

}
