using UnityEngine;

public class AnimalController : MonoBehaviour {

	public static AnimalController Instance;
	public bool animalDied;

	// Use this for initialization
	void Awake () {
		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Collision.collider names the other body: the runner plays the attack.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		if(collision.collider.name == "RonnieRun")
		{
		animation.Play ("Attack");
		}
	}

}
