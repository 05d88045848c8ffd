/*
 * Probes connectivity by requesting a fixed web page in a coroutine. It stores the outcome in
 * internetConnection, then uses SendMessage to send either the caller's method name or
 * NoInternetConnection to the given GameObject. Callers must run it with StartCoroutine.
 */
using UnityEngine;
using System.Collections;



public class BZSingletonClass :Singleton<BZSingletonClass>{

	public  bool internetConnection;
	public string itemName;
	public bool onClickInvite;
	public bool onClickShare;
	public bool onClickSetting;
	public string _msg;

	protected BZSingletonClass()
	{
	}

	public  IEnumerator CallCheckInternetConnection(string method,GameObject go)
	{
		
		WWW googleCheck = new WWW("http://www.google.com");
		
		yield return googleCheck;
		
		internetConnection = false ;
		
		// Any request error counts as no connection.
		if (googleCheck.error == null) {
			
			internetConnection = true;
		}
		else
		{
			internetConnection = false;	
		}
		googleCheck.Dispose();
		Debug.LogError("check internet connection....."+internetConnection);
		if(internetConnection)
		{
			go.SendMessage(method);
		}
		else 
		{
			go.SendMessage("NoInternetConnection");
		}
	}
}
