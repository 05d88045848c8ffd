/*
 * Start caches the rest rotation and position. Update keeps asking iTween for the looping z
 * rotation while wobbling is set, and each WASD handler queues a pair of tweens whose halves
 * cancel out. D and A snap the rotation back to the cached rest just after queuing, and S and W
 * reset the position inside their handlers.
 */
using UnityEngine;

/// <summary>
/// Adds a looping z-axis ping-pong rotation while idle, and short tilts, dips and lifts on the WASD
/// keys; each move stops this camera's tweens first so they never stack.
/// </summary>
public class CameraWobble : MonoBehaviour {

	public float shakeAmount;
	public float speed;
	/// <summary>
	/// Tilt size and speed for the A and D moves, while shakeAmount and speed drive the idle loop.
	/// </summary>
	public float _shakeAmount;
	public float _speed;
	Transform cachedTransform;
	Quaternion _rotation;
	Vector3 _pos;
	bool wobbling;

	void Start () {
		wobbling = true;
		cachedTransform = transform;
		_rotation = transform.localRotation;
		_pos = transform.localPosition;
	}
	
	void Update () {
		if(wobbling){
			//Add dat smooth wobble mothafucking wobble
			iTween.RotateBy(gameObject, iTween.Hash("z", shakeAmount, "easetype", "easeInOutSine", "looptype", "pingPong", "speed", speed ));
		}


		// The else-if chain handles at most one key per frame, checking D before A, S and W.
		if (Input.GetKeyDown (KeyCode.D)) {
			SideJumpright();
			cachedTransform.localRotation = _rotation;
		}
		else if (Input.GetKeyDown (KeyCode.A)) {
			SideJumpleft ();
			cachedTransform.localRotation = _rotation;
		} else if (Input.GetKeyDown (KeyCode.S)) {
			slidingCam();
		} else if (Input.GetKeyDown (KeyCode.W)) {
			jumpCam();
		}
	}

	void SideJumpright(){
		wobbling = false;
		iTween.Stop (gameObject);
		// Tilts by -_shakeAmount, then 0.1 s later by +_shakeAmount, so the net z change is zero.
		// SideJumpleft mirrors the signs.
		iTween.RotateBy(gameObject, iTween.Hash("z", -_shakeAmount, "easetype", "easeInExpo",  "speed", _speed));
		iTween.RotateBy(gameObject, iTween.Hash("z", _shakeAmount, "easetype", "easeInExpo", "delay", 0.1f, "speed", _speed));
		wobbling = true;
	}

	void SideJumpleft(){
		wobbling = false;
		iTween.Stop (gameObject);
		iTween.RotateBy(gameObject, iTween.Hash("z", _shakeAmount, "easetype", "easeInExpo", "speed", _speed));
		iTween.RotateBy(gameObject, iTween.Hash("z", -_shakeAmount, "easetype", "easeInExpo", "delay", 0.1f, "speed", _speed));
		wobbling = true;
	}

	void slidingCam(){
		wobbling = false;
		iTween.Stop (gameObject);
		iTween.MoveBy(gameObject, iTween.Hash("y", -3f, "easetype", "easeInSine", "looptype", "none", "time", 1f, "speed", 10f));
		// Drops 3 units, then lifts 3 units after a 1.2 s delay. jumpCam does the same with 1 up,
		// then 1 down after 1 s.
		iTween.MoveBy (gameObject, iTween.Hash("y", 3f, "easetype", "easeOutSine", "looptype", "none", "delay", 1.2f, "speed", 10f));
		cachedTransform.localPosition = _pos;
		wobbling = true;
	}

	void jumpCam(){
		wobbling = false;
		iTween.Stop (gameObject);
		iTween.MoveBy(gameObject, iTween.Hash("y", 1f, "easetype", "easeInSine", "looptype", "none", "time", 1f, "speed", 10f));
		iTween.MoveBy (gameObject, iTween.Hash("y", -1f, "easetype", "easeOutSine", "looptype", "none", "delay", 1f, "speed", 10f));
		cachedTransform.localPosition = _pos;
		wobbling = true;
	}


}
