// Stand-ins for the outside services that the game calls: the analytics plug-in (GoogleAnalyticsV3)
// and the ad service (ADsController). Neither reaches a server: each reports what it was asked in
// Debug.log, and the ad service shows no ad.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake() { instance = this; }
	void OnDestroy() { if (instance == this) instance = null; }

	public void LogScreen(string title) => Debug.Log("analytics screen " + title);
}

public static class ADsController
{
	public static void ShowAd() => Debug.Log("ad asked for, none shown");
}
