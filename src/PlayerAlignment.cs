using UnityEngine;

public class PlayerAlignment : MonoBehaviour {
    GameObject blockA, blockB;
	void Start() {
    }
	
	// Update is called once per frame
    void  Update () {
		
	}
}
