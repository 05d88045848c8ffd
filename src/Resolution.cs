/*
 * Activates the iPad object on Awake and stores the system language name at Start.
 */
using UnityEngine;

public class Resolution : MonoBehaviour {

	public GameObject iPad;

	string langague;
	Singleton gameManager = Singleton.GetInstance();
		void Awake()
		{
			iPad.SetActive(true);

		}
	void Start () {

	
	langague = Application.systemLanguage.ToString();
	
	}
	

}
