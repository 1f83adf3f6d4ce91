// Stands in for the ad SDKs (AdMob, Chartboost, StartApp, Unity Ads, Vungle) and Google Analytics: each call prints, and an ad is delivered at once.
using System;
using UnityEngine;

public enum AdMobBanner { SMART_BANNER }
public enum AdMobLocation { BOTTOM_CENTER }

public static class AdMob
{
	public static event Action interstitialReceivedAdEvent;
	internal static void Reset() { interstitialReceivedAdEvent = null; }

	public static void createBanner(string iosId, string androidId, AdMobBanner type, AdMobLocation location) { Debug.Log("AdMob banner created " + type + " at " + location); }
	public static void hideBanner(bool hide) { Debug.Log("AdMob banner hidden " + hide); }
	public static void destroyBanner() { Debug.Log("AdMob banner destroyed"); }
	public static void setTestDevices(string[] ids) { Debug.Log("AdMob test devices " + string.Join(",", ids)); }
	public static void displayInterstital() { Debug.Log("AdMob interstitial shown"); }
	public static void requestInterstital(string androidId, string iosId)
	{
		Debug.Log("AdMob interstitial requested");
		// The received event fires synchronously inside the request, with no load, whereas the
		// real AdMob plugin reports a received ad later, once loading finishes.
		if (interstitialReceivedAdEvent != null) interstitialReceivedAdEvent();
	}
}

public static class Chartboost
{
	public static event Action<string> didCacheInterstitialEvent, didCacheRewardedVideoEvent;
	internal static void Reset() { didCacheInterstitialEvent = didCacheRewardedVideoEvent = null; }
	internal static void RewardedVideoCached(string location) { if (didCacheRewardedVideoEvent != null) didCacheRewardedVideoEvent(location); }

	public static void showInterstitial(string location) { Debug.Log("Chartboost interstitial shown at " + location); }
	public static void showRewardedVideo(string location) { Debug.Log("Chartboost rewarded video shown at " + location); }
}

public static class ChartboostAndroid
{
	public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession) { Debug.Log("Chartboost init " + appId); }
	public static void setImpressionsUseActivities(bool useActivities) { Debug.Log("Chartboost impressions use activities " + useActivities); }
	public static void showRewardedVideo(string location) { Chartboost.showRewardedVideo(location); }
	public static void cacheRewardedVideo(string location)
	{
		Debug.Log("Chartboost rewarded video cached at " + location);
		Chartboost.RewardedVideoCached(location);
	}
}

public static class Vungle
{
	public static event Action<double, double> onAdViewedEvent;
	internal static void Reset() { onAdViewedEvent = null; }

	public static void init(string androidAppId, string iosAppId) { Debug.Log("Vungle init " + androidAppId); }
	public static void playAd(bool incentivized, string user, int orientation)
	{
		Debug.Log("Vungle ad played");
		// Raises the viewed event at once with fixed values of 30 and 30, whatever was played,
		// where the real SDK reports them after the ad closes.
		if (onAdViewedEvent != null) onAdViewedEvent(30, 30);
	}
}

public class GoogleAnalytics
{
	public static GoogleAnalytics instance = new GoogleAnalytics();
	public void LogScreen(string title) { Debug.Log("GoogleAnalytics screen: " + title); }
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public interface AdEventListener
		{
			void onReceiveAd();
			void onFailedToReceiveAd();
		}

		static bool loaded;
		internal static void Reset() { loaded = false; }

		public static void loadAd() { loadAd(null); }
		public static void loadAd(AdEventListener listener)
		{
			Debug.Log("StartApp ad loaded");
			loaded = true;
			if (listener != null) listener.onReceiveAd();
		}
		public static void showAd()
		{
			Debug.Log(loaded ? "StartApp ad shown" : "StartApp has no ad to show");
			loaded = false;
		}
		public static bool onBackPressed(string gameObjectName)
		{
			if (!loaded) return false;
			showAd();
			return true;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool ready;
		internal static void Reset() { ready = false; }

		public static bool IsReady() { return ready; }
		/// <summary>
		/// Ready becomes true as soon as Initialize returns, unlike Unity Ads, where IsReady stays
		/// false until an ad has loaded.
		/// </summary>
		public static void Initialize(string gameId, bool testMode) { Debug.Log("Unity Ads initialized " + gameId); ready = true; }
		public static void Show() { Show(null, null); }
		public static void Show(string placement, ShowOptions options)
		{
			Debug.Log(ready ? "Unity Ads video shown" : "Unity Ads not ready");
			if (options != null && options.resultCallback != null) options.resultCallback(ready ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
