using UnityEngine;

public class FollowPlayer : MonoBehaviour {

	public Animator anim;
	public GameObject player;
	public Transform playerPos;
	// Use this for initialization

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The camera holder copies only position, not rotation.
		transform.position = playerPos.transform.position;
		if(Input.GetKeyDown(KeyCode.N))
		{
			anim.SetTrigger("Anim_Cam_Controller");
			player.GetComponent<Animator>().SetTrigger("Anim_Cam_Controller");
		}
	}
}
