/*
 * Starts, on each enable, an iTween rotation of 180 degrees about local z that swings back and
 * forth.
 */
using UnityEngine;

public class PowerUpRotate : MonoBehaviour {

    void OnEnable()
    {
        iTween.RotateBy(gameObject, iTween.Hash("z", 180f, "looptype", "pingPong", "speed", 20f, "islocal", true));
    }
}
