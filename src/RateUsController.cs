using UnityEngine;

public class RateUsController : MonoBehaviour {

	bool pausedHere;

	void OnEnable()
	{
		// Pauses only when the game is running, so an existing pause is not paused again.
		if(Time.timeScale>0)
		{
			PlayerManager.Instance.Pause(true);
			Time.timeScale = 0;
			pausedHere = true;
		}
	}
	
	public void OnDisable()
	{
		
		// Resumes only the pause that this object started.
		if(pausedHere) {
			pausedHere = false;
			Time.timeScale = 1;
			PlayerManager.Instance.Resume ();
			
		}
		
	}

}
