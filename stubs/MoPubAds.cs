// Stand-in for MoPubAds, the ads wrapper. It shows nothing: it keeps each request, in order, in
// Requests and writes it with Debug.Log. The ids and locations are placeholders.
using System.Collections.Generic;
using UnityEngine;

public static class MoPubAds
{
	public const string _interstitialOnSelectionId = "interstitial-on-selection";

	public const string _interstitialOnGpEndId = "interstitial-on-gameplay-end";

	public const string _locSelectionScene = "SelectionScene";

	public const string _locGameOver = "GameOver";

	public static readonly List<KeyValuePair<string, string>> Requests = new List<KeyValuePair<string, string>>();

	public static void showAd(string adUnitId, string location)
	{
		MoPubAds.Requests.Add(new KeyValuePair<string, string>(adUnitId, location));
		Debug.Log("MoPubAds showAd " + adUnitId + " at " + location);
	}
}
