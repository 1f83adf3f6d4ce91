/*
 * Ends a campaign mission with the ad switch pref set to 1 and checks what each button on the
 * remove-ads offer leads to: back to the result, a rewarded video that turns ads off, or a video
 * that clears the level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	// At a mission's end with the remote ad switch on, the remove-ads offer replaces the result panel.
	void MissionEndsWithTheOffer()
	{
		Until(() => LoggedStart("AdSwitch "));
		PlayerPrefs.SetInt(Constants.AdSwitch, 1);
		Play("campaignBtn", 0);
		// Pressing O fails the mission, as GameplayTests shows; here the offer appears instead of
		// the failure panel.
		Do("key O");
		Assert.True(Shown("removeAdspanel") && !Shown("missionFailedPanel"));
		Assert.True(Logged("AdMob interstitial shown"));
		Do("wait 0.1");
	}

	[Fact]
	public void NotNowBringsTheResultBack()
	{
		MissionEndsWithTheOffer();
		Do("click notNowBtn");
		Assert.True(Shown("missionFailedPanel") && !Shown("removeAdspanel"));
	}

	[Fact]
	public void RewardedVideosSwitchAdsOffAndHideTheRemoveAdsButton()
	{
		Assert.True(Logged("Chartboost rewarded video shown at None"));
		MissionEndsWithTheOffer();
		Do("click watchVideoBtn");
		Assert.Equal(2, PlayerPrefs.GetInt(Constants.rewardedVideoShown));
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.showAds));
		Assert.True(Logged("AdMob banner destroyed"));
		Assert.True(Shown("missionFailedPanel") && !Shown("removeAdspanel"));

		Do("click mainmenuBtn", "wait 0.1");
		Assert.True(Shown("mainMenuPanel") && !Shown("adsFreeBtn"));
	}

	[Fact]
	public void WatchingAVideoToSkipClearsTheLevel()
	{
		MissionEndsWithTheOffer();
		Do("click watchVideoToSkip");
		Assert.Equal(1, PlayerPrefs.GetInt("campaignsCleared"));
		// Exactly one such log line must appear, so the skip video plays only once.
		Assert.Single(Log(), l => l == "Unity Ads video shown");
	}
}
