using UnityEngine;

public class WheelRolling : MonoBehaviour {

	public float rotationSpeed;
	public Vector3 axis;

	// Update is called once per frame
	void Update () {
		// Rotation happens in world space, so the axis does not turn along with the wheel's
		// parent.
		transform.Rotate (axis *rotationSpeed * Time.deltaTime, Space.World);
	}
}
