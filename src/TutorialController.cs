/*
 * This pauses gameplay while a tutorial panel is shown and resumes it when the panel closes. It
 * then applies any pending tutorial steps flagged in the Singleton.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour
{
	void OnEnable()
	{
        // Checking timeScale stops a second pause when time is already frozen; OnDisable likewise
        // resumes only when time is exactly 0.
        if (Time.timeScale > 0) {
            PlayerManager.Instance.Pause(true);
            Time.timeScale = 0.0f;
        }
	}

    public void OnDisable()
    {
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1.0f;
            PlayerManager.Instance.Resume();
        }
        // Each flag equal to 1 triggers one action: revive and play, or re-enable the jump or
        // slide barricade's BoxCollider.
        if(Singleton.Instance.tutorialReviveNPlayValue == 1){
            PlayerControllerMove.Instance.ReviveAndPlay();
        }
        if (Singleton.Instance.tutorialUpJumpValue == 1)
        {
            GameplayUIManager.Instance.tutorialBarricade.GetComponent<BoxCollider>().enabled = true;
        }
        if (Singleton.Instance.tutorialDownSlideValue == 1)
        {
            GameplayUIManager.Instance.tutorialSlideBarricade.GetComponent<BoxCollider>().enabled = true;
        }
    }
}
