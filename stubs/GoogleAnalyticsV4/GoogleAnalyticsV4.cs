// Stand-in for the Google Analytics V4 plug-in: keeps each event in a list and prints it.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4
{
	static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();
	/// <summary>Each event logged, as "category, action, label, value".</summary>
	public static List<string> events = new List<string>();

	public static GoogleAnalyticsV4 getInstance() { return instance; }

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		string e = eventCategory + ", " + eventAction + ", " + eventLabel + ", " + value;
		events.Add(e);
		Debug.Log("Analytics event: " + e);
	}
}
