// Stand-in for the Facebook SDK 6 (FB): sign-in and share. Login always succeeds, Feed prints
// what is shared; each calls back at once with a result whose Error is null.
using System;
using UnityEngine;

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Error { get; private set; }
	public string Text { get; private set; }
	public FBResult(string text) { Text = text; }
}

public static class FB
{
	static bool loggedIn;

	public static bool IsLoggedIn { get { return loggedIn; } }

	/// <summary>A fresh start: no one is signed in yet.</summary>
	public static void Init(Action onInitComplete)
	{
		loggedIn = false;
		if (onInitComplete != null) onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		loggedIn = true;
		Debug.Log("Facebook: logged in (" + scope + ")");
		if (callback != null) callback(new FBResult("{\"is_logged_in\":true}"));
	}

	public static void Logout()
	{
		loggedIn = false;
		Debug.Log("Facebook: logged out");
	}

	public static void Feed(string link = "", string linkName = "", FacebookDelegate callback = null)
	{
		Debug.Log("Facebook: shared \"" + linkName + "\" " + link);
		if (callback != null) callback(new FBResult("{\"id\":\"post\"}"));
	}
}
