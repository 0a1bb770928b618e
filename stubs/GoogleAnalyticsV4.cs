// Stand-in for GoogleAnalyticsV4, the analytics plug-in's component. It sends nothing: it keeps
// each hit, in order, in Hits and writes it with Debug.Log. A started session keeps its object
// across scene loads.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public static readonly List<string> Hits = new List<string>();

	private static void Hit(string hit)
	{
		GoogleAnalyticsV4.Hits.Add(hit);
		Debug.Log("GoogleAnalyticsV4 " + hit);
	}

	public void StartSession()
	{
		Object.DontDestroyOnLoad(base.gameObject);
		GoogleAnalyticsV4.Hit("session start");
	}

	public void LogScreen(string title)
	{
		GoogleAnalyticsV4.Hit("screen " + title);
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		GoogleAnalyticsV4.Hit("event " + eventCategory + " " + eventAction + " " + eventLabel + " " + value);
	}
}
