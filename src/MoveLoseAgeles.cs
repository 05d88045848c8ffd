/*
 * When an object tagged Player enters this trigger, the parent moves 3000 units along world z.
 * Every later entry moves it again.
 */
using UnityEngine;

public class MoveLoseAgeles : MonoBehaviour {

    public Transform Swpan1;
    public GameObject LA;
    public GameObject[] EnvironmentPaths;
    public GameObject[] EnvironmentPathSpwans;

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
            Vector3 _pos = transform.parent.position;
            _pos.z += 3000;
            transform.parent.position = _pos;
        }
    }
}
