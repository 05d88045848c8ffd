/*
 * Converts the x-y slope between two points into degrees through arctangent, so results lie
 * between -90 and 90.
 */
using UnityEngine;

public class CalculateAngle : MonoBehaviour {
	
	
	public static float GetAngle( Vector3 form, Vector3 to) {
		Vector3 v = Vector3.zero;
		v.x = to.x;
		v.y = form.y;
		float deltaY = to.y - v.y;
		float deltaX = v.x - form.x;
		float slope = deltaY / deltaX;
		return RadToDegree( Mathf.Atan(slope));
	}
	
	public static float RadToDegree ( float radians ) {
		return radians * 180 / 3.1415926f;
		
	}
	
}
