using UnityEngine;

/// <summary>
/// PlayerPrefs keys, object names and ad unit ids shared by the scripts.
/// </summary>
public static class Constants {

	public static string showAds = "showAds";
	public static string AdSwitch = "AdSwitch";
	public static string rewardedVideoShown = "rewardedVideoShown";
	public static string playingCampaign = "playingCampaign";
	public static string playingWanted = "playingWanted";
	public static string campaignsCleared = "campaignsCleared";
	public static string wantedCleared = "wantedCleared";
	public static string playStoreLinkString = "playStoreLink";
	public static string ituneLinkString = "ituneLink";
	public static string playNowBtnAndroid = "playNowBtnAndroid";
	public static string playNowBtnIOS = "playNowBtnIOS";
	public static string gamePlayHandlers = "gamePlayHandlers";
	public static string Player = "Player";

	public static string BannerAdIDForIOS = "YOUR_ADMOB_BANNER_ID_IOS";
	public static string BannerAdIDForAndroid = "YOUR_ADMOB_BANNER_ID_ANDROID";
	public static string InterAdIDForAndroid = "YOUR_ADMOB_INTERSTITIAL_ID_ANDROID";
	public static string InterAdIDForIOS = "YOUR_ADMOB_INTERSTITIAL_ID_IOS";

	// Set by descriptionManager from the briefing; gameManager shows it when the mission is completed.
	public static string targetName = string.Empty;
}
