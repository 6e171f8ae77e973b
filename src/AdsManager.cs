using GameAnalyticsSDK;
using UnityEngine;

/// <summary>
/// The game's calls to the ad networks and analytics.
/// </summary>
public static class AdsManager
{
	public static void LogLevelStart(int level)
	{
		AdNetworks.Request("GameAnalytics", "progression " + GAProgressionStatus.Start + " level " + level);
	}

	public static void ShowAdmobInterstitialMethod()
	{
		AdNetworks.Request("AdMob", "interstitial");
	}

	public static void UnityAds()
	{
		AdNetworks.Request("UnityAds", "interstitial");
	}

	public static void ChartBoostAds()
	{
		AdNetworks.Request("Chartboost", "interstitial");
	}

	public static void WatchAdmobRewardedVideo()
	{
		GameController gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		AdNetworks.ShowRewardedVideo("AdMob", gameController.AddTime, gameController.NoVideoIsAvailable);
	}
}
