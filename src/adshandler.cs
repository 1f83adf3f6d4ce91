/*
 * Drives ads from AdMob, Chartboost, StartApp and Unity Ads, and fetches one switch value from
 * Parse. Start creates the AdMob bottom banner, keeps this object across scene loads, starts the
 * switch query, configures test devices and Chartboost, then has StartApp load an ad with this
 * object as listener. The handlers hooked in OnEnable show each AdMob or Chartboost ad as soon as
 * it arrives or is cached, and onReceiveAd does the same for StartApp. checkSwitch saves the
 * switch to PlayerPrefs for other scripts.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using Parse;
using StartApp;

public class adshandler : MonoBehaviour, StartAppWrapper.AdEventListener {

	private string os;
	public string testDeviceID;
	IEnumerable<ParseObject> results;
	string Location;
	string NW1st;
	string NW2nd;
	string NW3rd;
	string AdType;
	string combination;
	bool rowDownloaded = false;
	List<ParseObject> list = null;
	List<ParseObject> list2 = null;

	int AdSwitch = 2;
	IEnumerable<ParseObject> switchResult;
	void OnEnable(){

	AdMob.interstitialReceivedAdEvent += admobInterReceived;
	Chartboost.didCacheInterstitialEvent += cbInterReceived;
	Chartboost.didCacheRewardedVideoEvent += Chartboost_didCacheRewardedVideoEvent;  
	}

	void admobInterReceived(){
		AdMob.displayInterstital();
	}

	void cbInterReceived(string loc){
		Chartboost.showInterstitial ("None");
	}

	void Chartboost_didCacheRewardedVideoEvent(string location = null){
		Chartboost.showRewardedVideo("None");
	}	

	void Start () {
		AdMob.createBanner (Constants.BannerAdIDForIOS, Constants.BannerAdIDForAndroid,
		                    AdMobBanner.SMART_BANNER,AdMobLocation.BOTTOM_CENTER);
		
		DontDestroyOnLoad (gameObject);
		if (!Advertisement.IsReady ()) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		}
		StartCoroutine (checkSwitch ());
		AdSettings ();
		StartAppWrapper.loadAd (this);
	}

	/// <summary>
	/// location is not used. This only requests an AdMob interstitial, which admobInterReceived
	/// shows once it arrives.
	/// </summary>
	public void showAds(string location){
		Debug.Log("Came Here");
		AdMob.requestInterstital(Constants.InterAdIDForAndroid,Constants.InterAdIDForIOS);
	}

	public void onReceiveAd(){
		StartAppWrapper.showAd ();
	}
	public void onFailedToReceiveAd(){

	}
	void AdSettings(){

		AdMob.setTestDevices(new string[] {"YOUR_TEST_DEVICE_ID_1","YOUR_TEST_DEVICE_ID_2","YOUR_TEST_DEVICE_ID_3"});
		ChartboostAndroid.init ("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", true);
		ChartboostAndroid.setImpressionsUseActivities (true);
		ChartboostAndroid.cacheRewardedVideo ("abc");
	}

	IEnumerator checkSwitch(){
		var query = ParseObject.GetQuery("AdSwitches").WhereEqualTo("SwitchName","showDialouge");
		// The continuation runs after the query finishes. With several matching rows the last
		// row's SwitchState wins; with no rows or a fault, AdSwitch keeps its default of 2.
		var parallel = query.FindAsync().ContinueWith(t=>{
			if(t.IsCompleted && !t.IsFaulted && !t.IsCanceled){
				switchResult = t.Result;
					foreach(var obj in switchResult){
							AdSwitch = obj.Get<int>("SwitchState");
					}
							
					}else if(t.IsFaulted){
									Debug.Log(t.Exception);
					}
							});
							
		// Yields one frame at a time until the continuation finishes, so the PlayerPrefs write
		// below sees the value it set.
		while(!parallel.IsCompleted){
				yield return null;
		}
			
			
		Debug.Log("AdSwitch "+AdSwitch);
		
		PlayerPrefs.SetInt (Constants.AdSwitch, AdSwitch);
		
	}
}
