/*
 * Shows one of two path meshes at random on each enable: Range(0,2) yields 0 or 1, and 1 picks
 * path A.
 */
using UnityEngine;

public class RandomWorld : MonoBehaviour {
	public GameObject pathAMesh;
	public GameObject pathBMesh;

	void OnEnable () {
		int randomNO  = UnityEngine.Random.Range(0,2);
		
		if(randomNO ==1){
			pathBMesh.SetActive(false);
			pathAMesh.SetActive(true);
		}else {
			pathBMesh.SetActive(true);
			pathAMesh.SetActive(false);
		}
	}
}
