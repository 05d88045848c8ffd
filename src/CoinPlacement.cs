using UnityEngine;

public class CoinPlacement : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Calls CoinPlaceMent by name every 5 seconds, starting 5 seconds after Start; renaming
		// the method stops these calls.
		InvokeRepeating("CoinPlaceMent",5f,5f);
	}
	
	public void CoinPlaceMent()
	{
	}
}
