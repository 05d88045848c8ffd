/*
 * Keeps one SocialManager alive across scene loads and logs Facebook share, invite, login and
 * logout events to Google Analytics, each with value 1.
 */
using UnityEngine;
public class SocialManager :MonoBehaviour {

	public static SocialManager Instance;
	private Singleton gameManager=Singleton.GetInstance();
    protected string lastResponse = string.Empty;

	void Awake () {

		// A later duplicate destroys its own GameObject and returns before DontDestroyOnLoad, so
		// only the first instance persists.
		if (Instance == null) {
			Instance = this;
		}
		else if (Instance != this) {
			Destroy (this.gameObject);
			return;
		}

		DontDestroyOnLoad (this);


	}
	
	private void Start () {

	}
	
	void Update () {

	

	}

	void FbShare()
	{
			GoogleAnalyticsV4.getInstance ().LogEvent ("GoogleAnalyticsEvent", "ScoreShare", "Facebook", 1);
	}

	void FbInvite()
	{
		// An invite logs both the invite and its success event in the same call.
		GoogleAnalyticsV4.getInstance ().LogEvent ("GoogleAnalyticsEvent", "Friend Invite", "Facebook", 1);
		GoogleAnalyticsV4.getInstance ().LogEvent ("GoogleAnalyticsEvent", "FriendInviteSuccess", "Facebook", 1);
	}

	void FbLogin()
	{
		GoogleAnalyticsV4.getInstance ().LogEvent ("GoogleAnalyticsEvent", "Login", "Facebook", 1);
	}

	void FbLogout()
	{
		GoogleAnalyticsV4.getInstance ().LogEvent ("GoogleAnalyticsEvent", "Logout", "Facebook", 1);
	}

}
