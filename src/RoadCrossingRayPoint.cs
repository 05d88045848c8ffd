/*
 * Empty behaviour with no fields or logic; only its presence as a component counts.
 */
using UnityEngine;

public class RoadCrossingRayPoint : MonoBehaviour 
{
	
}
