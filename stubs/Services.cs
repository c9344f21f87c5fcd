// Stand-ins for the ad service (AdsManager, UnityAdsHelper) and the analytics service (GAManager), not
// rebuilt: each call is printed. No ad is shown and no reward is granted.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public void RequestAd() => Engine.Print("[ads] request");
	public void DisplayAd() => Engine.Print("[ads] display");
}

public static class UnityAdsHelper
{
	public static void ShowAd(string zone) => Engine.Print("[ads] show " + zone);
}

public class GAManager : MonoBehaviour
{
	public void LogDesignEvent(string eventName) => Engine.Print("[analytics] " + eventName);
}
