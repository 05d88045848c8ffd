using UnityEngine;
using System.Collections;

/// <summary>
/// Persistent front for the platform's game service, the ads and the Facebook and Google+ shares.
/// It sits on the SocialManager's object, which logs each Facebook action to analytics.
/// </summary>
public class SocialAll : MonoBehaviour {

	public static SocialAll Instance;
	public string leaderboardId = "HighScore";
	public string shareLink = "https://play.google.com/store/apps/details?id=com.example.partyrunner&hl=en";

	void Awake () {
		if (Instance == null) {
			Instance = this;
		}
		else if (Instance != this) {
			Destroy (this.gameObject);
			return;
		}
		DontDestroyOnLoad (this);
		FB.Init (null);
	}

	/// <summary>
	/// Signs in to the game service first where needed, then runs the call.
	/// </summary>
	void WithSignIn (System.Action call)
	{
		if (Social.localUser.authenticated) {
			call ();
		} else {
			Social.localUser.Authenticate (success => { if (success) call (); });
		}
	}

	public void CallAchievement (int id, string achievementName)
	{
		Debug.Log ("Achievement " + id + " unlocked: " + achievementName);
		WithSignIn (() => Social.ReportProgress (achievementName, 100.0, null));
	}

	public void CallLeaderBoard (int score)
	{
		WithSignIn (() => Social.ReportScore (score, leaderboardId, null));
	}

	public void CallShowLeaderBoard ()
	{
		WithSignIn (Social.ShowLeaderboardUI);
	}

	public void CallShowAchievement ()
	{
		WithSignIn (Social.ShowAchievementsUI);
	}

	public void ShowInterstitial ()
	{
		if (!PlayerPrefs.HasKey ("RemoveAds")) {
			Debug.Log ("Interstitial ad shown");
		}
	}

	public void CallFBShare ()
	{
		if (FB.IsLoggedIn) {
			FBFeed ();
		} else {
			FB.Login ("public_profile,publish_actions", result => { if (result.Error == null) FBFeed (); });
		}
	}

	void FBFeed ()
	{
		FB.Feed (link: shareLink, linkName: "Can you beat my score?", callback: result => {
			if (result.Error == null) {
				PlayerPrefs.SetString ("FacebookShareDone", "true");
				SendMessage ("FbShare", SendMessageOptions.DontRequireReceiver);
			}
		});
	}

	public void GooglePlusShare ()
	{
		Application.OpenURL ("https://plus.google.com/share?url=" + System.Uri.EscapeDataString (shareLink));
		PlayerPrefs.SetString ("GooglePlus", "true");
	}

	/// <summary>
	/// The settings screen's Facebook label offers what a click would do next.
	/// </summary>
	public void FBLOGINTextUpdate ()
	{
		SettingsUIManager settings = FindObjectOfType<SettingsUIManager> ();
		if (settings != null) {
			settings.facebookText.text = FB.IsLoggedIn ? "LOG OUT" : "LOG IN";
		}
	}

	public void FBLogin ()
	{
		FB.Login ("public_profile", result => {
			BZSingletonClass.Instance._msg = result.Error == null ? "LOG IN" : "LOG IN FAILED";
			if (FB.IsLoggedIn) {
				SendMessage ("FbLogin", SendMessageOptions.DontRequireReceiver);
			}
			FBLOGINTextUpdate ();
			if (BZSingletonClass.Instance.onClickSetting) {
				FindObjectOfType<SettingsUIManager> ().CallLoginNLogoutCallBack ();
			}
		});
	}
}
