using UnityEngine;

public class RateUsController : MonoBehaviour {

	void OnEnable()
	{
		// Pauses only when the game is running, so an existing pause is not paused again.
		if(Time.timeScale>0)
		{
			PlayerManager.Instance.Pause(true);
			Time.timeScale = 0;
		}
	}
	
	public void OnDisable()
	{
		
		// Resumes whenever timeScale is 0 on disable, including a pause this object did not start.
		if(Time.timeScale ==0 ) {
			Time.timeScale = 1;
			PlayerManager.Instance.Resume ();
			
		}
		
	}

}
