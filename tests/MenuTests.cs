/*
 * Drives the main menu through settings toggles, panels, the exit dialog, ad switches and level
 * selection, checking AudioSource mute flags, PlayerPrefs keys, panel visibility and the engine
 * log. Sound and music choices are saved in PlayerPrefs, and the first test follows them into
 * gameplay and a reloaded menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SoundAndMusicSwitchesMuteAndAreKeptForTheNextMenu()
	{
		// The Of buttons mute both sources, swap which toggle is shown and save sound as 0.
		Do("click settingsBtn", "click soundOf", "click musicOf");
		Assert.True(Get<AudioSource>("soundSource").mute);
		Assert.True(Get<AudioSource>("musicSource").mute);
		Assert.True(Shown("soundOn") && !Shown("soundOf") && Shown("musicOn"));
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Do("click settingsBack");
		Play("campaignBtn", 0);
		// The death sound is logged as muted during the level, so the saved choice reaches
		// gameplay.
		Do("click pauseBtn", "click resumeBtn", "aim helicopterGuard(Clone)", "click fireBtn");
		Assert.True(Logged("Sound maleDeath (muted)"));

		// A reloaded menu applies the saved choice: listener volume is 0 and the sound source is
		// muted.
		Engine.Load("mainMenu");
		Do("wait 0.1");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(GameObject.Find("mainMenuHandler").GetComponent<SoundHandler>().soundSourceObject.GetComponent<AudioSource>().mute);

		// Turning both back on unmutes the sources and saves music as 1.
		Do("click settingsBtn", "click soundOn", "click musicOn");
		Assert.False(Get<AudioSource>("soundSource").mute);
		Assert.False(Get<AudioSource>("musicSource").mute);
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
	}

	[Fact]
	public void MainMenuPanelsDialogAndLinks()
	{
		// The wait for the Parse answer comes before the store link is set, so the later OpenURL
		// check sees the link set here.
		Until(ParseAnswered);
		PlayerPrefs.SetString(Constants.playStoreLinkString, "market://details?id=game");
		Do("click exitBtn");
		Assert.True(Shown("exitDialougePanel") && !Shown("mainMenuPanel"));
		Do("click noBtn", "click moreBtn");
		Assert.True(Shown("mainMenuPanel") && !Shown("exitDialougePanel"));
		Assert.True(Logged("Application.OpenURL market://details?id=game"));

		Do("click playBtn", "click challengeBtn");
		// The challenge button shows a notice that has cleared itself within three seconds.
		Assert.Equal("Comming Soon", Label("commingSoonLabel"));
		Do("wait 3");
		Assert.Equal("", Label("commingSoonLabel"));
		Do("click modeBack", "click settingsBtn", "click settingsBack");
		// Double spaces in the title are collapsed before comparing.
		Assert.Equal("Sniper", Get<UnityEngine.UI.Text>("title").text.Replace("  ", " "));

		// The dummy ads-free button leaves showAds at 1, while the test ad button sets it to 0 and
		// hides adsFreeBtn.
		Do("click dummyAdsFree");
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.showAds));
		Do("click testAdButton");
		Assert.Equal(0, PlayerPrefs.GetInt(Constants.showAds));
		Assert.False(Shown("adsFreeBtn"));
		Do("click exitBtn", "click yesBtn");
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void BackKeyOpensTheExitDialogAndShowsTheLoadedAdInsteadOfQuitting()
	{
		// One ad has been shown at startup; after loadAd, the first escape opens the exit dialog
		// and shows the loaded ad, two in total, without quitting, and the second escape quits.
		Assert.True(Logged("StartApp ad shown"));
		StartApp.StartAppWrapper.loadAd();
		Do("key escape");
		Assert.True(Shown("exitDialougePanel") && !Shown("mainMenuPanel"));
		Assert.Equal(2, Log().Count(l => l == "StartApp ad shown"));
		Assert.False(Engine.quitting);
		Do("key escape");
		Assert.True(Engine.quitting);
	}

	[Fact]
	public void RemoveAdsButtonIsHiddenOnceAdsAreOff()
	{
		PlayerPrefs.SetInt(Constants.showAds, 0);
		Engine.Load("mainMenu");
		Assert.False(Shown("adsFreeBtn"));
	}

	[Fact]
	public void LevelButtonsAreEnabledUpToTheClearedCount()
	{
		// With levelsCleared at 1 only level one is enabled, and a click on the disabled
		// levelTwoBtn leaves levelToPlay at 0.
		PlayerPrefs.SetInt("levelsCleared", 1);
		PlayerPrefs.SetInt("playingCampaign", 1);
		GameObject.Find("mainMenuHandler").GetComponent<gameManager>().levelSelectionPanel.SetActive(true);
		Do("wait 0.1", "click levelTwoBtn");
		Assert.True(Get<UIImageButton>("levelOneBtn").isEnabled);
		Assert.False(Get<UIImageButton>("levelTwoBtn").isEnabled);
		Assert.Equal(0, PlayerPrefs.GetInt("levelToPlay"));
		// level1Btn stores 1 in levelToLoad and loads city.
		Do("click level1Btn", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("levelToLoad"));
		Assert.Equal("city", Application.loadedLevelName);
	}
}
