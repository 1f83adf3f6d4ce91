/*
 * Exercises level loading and in-level flow by scripting clicks and waits with Do, then checking
 * PlayerPrefs keys, the loaded scene name, UI visibility and labels. The mode flags playingWanted
 * and playingCampaign and the per-mode cleared counts are the shared state that the loading scene
 * reads to pick the next scene, so tests set these prefs before calling
 * Application.LoadLevel("loadingScene"). Briefing and Play take a mode button and a cleared count:
 * in these tests a count of 2 leads to the level 3 briefing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void ModeChoiceLoadsTheLevelAfterTheClearedCount()
	{
		// Choosing wanted mode sets playingWanted to 1 and playingCampaign to 0; mainMenu stays
		// loaded until the one-second wait, after which city is the first wanted level.
		Do("click playBtn", "click wantedBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("playingWanted"));
		Assert.Equal(0, PlayerPrefs.GetInt("playingCampaign"));
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Do("wait 1");
		Assert.Equal("city", Application.loadedLevelName);

		// With 4 wanted levels cleared the loading scene picks railwayStation, so the scene
		// follows the cleared count rather than always being city.
		PlayerPrefs.SetInt("wantedCleared", 4);
		Application.LoadLevel("loadingScene");
		Do("wait 0.1");
		Assert.Equal("railwayStation", Application.loadedLevelName);
	}

	[Fact]
	public void AllLevelsClearedWrapsBackToTheFirst()
	{
		// Briefing with 9 campaign levels cleared still lands on city, and campaignsCleared reads
		// 0, so the count wraps after the last level.
		Briefing("campaignBtn", 9);
		Assert.Equal("city", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("campaignsCleared"));
		PlayerPrefs.SetInt("playingCampaign", 0);
		PlayerPrefs.SetInt("playingWanted", 1);
		// The same wrap holds in wanted mode: a cleared count of 14 is reset to 0 once the loading
		// scene runs.
		PlayerPrefs.SetInt("wantedCleared", 14);
		Application.LoadLevel("loadingScene");
		Do("wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("wantedCleared"));
	}

	[Fact]
	public void LoadingBarFollowsTheLoad()
	{
		Do("click playBtn", "click campaignBtn");
		while (Application.loadedLevelName != "loadingScene") game.Wait(Game.frame);
		UISprite bar = Get<UISprite>("loadingbar");
		game.Wait(Game.frame);
		// After one more frame the fill is exactly 0.9f and city has already loaded, so the bar
		// value is not a smooth progress figure.
		Assert.Equal(0.9f, bar.fillAmount);
		Assert.Equal("city", Application.loadedLevelName);
	}

	[Fact]
	public void LevelDebuggerSetsTheModeAndClearedCount()
	{
		// The debugger writes its chosen mode and count into PlayerPrefs within a short wait, and
		// it sets the other mode's flag to 0.
		levelDebugger debug = new GameObject("debugger").AddComponent<levelDebugger>();
		debug.play = levelDebugger.modeToPlay.playingWanted;
		debug.levelsCleared = 3;
		Do("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("playingWanted"));
		Assert.Equal(0, PlayerPrefs.GetInt("playingCampaign"));
		Assert.Equal(3, PlayerPrefs.GetInt("wantedCleared"));
	}

	[Fact]
	public void BriefingShowsTheLevelsLineAndTarget()
	{
		// While the briefing is shown, time is frozen at timeScale 0 and the gameplay panel stays
		// hidden until play starts.
		Briefing("wantedBtn", 2);
		Assert.Equal("Wanted level 3: eliminate the man in the yellow suit.", Label("descriptionLabel"));
		Assert.Equal("yellowSuit", Get<UISprite>("objectiveImage").spriteName);
		Assert.Equal("yellowSuit", Constants.targetName);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown("gamePlayPanel"));
	}

	[Fact]
	public void PlayLevelStartsTheCampaignLevelWithItsTargetAndTimer()
	{
		// Starting campaign level 1 sets timeScale to 1, enables player input and mutes the radio.
		Play("campaignBtn", 0);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("gamePlayPanel") && Shown("gunView") && !Shown("LevelDescriptionPanel"));
		Assert.True(Get<FPSInputController>("myPlayer").enabled);
		Assert.True(Get<AudioSource>("radio").mute);
		// Single() fails the test unless exactly one Enemy-tagged object exists, and that one must
		// be the target.
		GameObject guard = GameObject.FindGameObjectsWithTag("Enemy").Single();
		Assert.Equal(deathhandling.personType.target, guard.GetComponent<deathhandling>().type);
		// The timer counts down one per second, so 39 becomes 37 after two seconds, and over the
		// same time the guard moves along x.
		Assert.Equal("39", Label("timeLabel"));
		Vector3 start = guard.transform.position;
		Do("wait 2");
		Assert.Equal("37", Label("timeLabel"));
		Assert.NotEqual(start.x, guard.transform.position.x);
	}

	[Fact]
	public void WantedLevelsSpawnTheirTargets()
	{
		Play("wantedBtn", 3);
		// Three wanted levels cleared gives a level with three targets and no timer.
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Count(g => g.GetComponent<deathhandling>().type == deathhandling.personType.target));
		Assert.False(Shown("timeLabel"));

		// With 5 cleared, the level has a 9-second timer, and after three seconds its girl target
		// is within 20 units of Cube8.
		PlayerPrefs.SetInt("wantedCleared", 5);
		Application.LoadLevel("loadingScene");
		Do("wait 0.1", "click playLevel");
		Assert.Equal("9", Label("timeLabel"));
		GameObject girl = GameObject.Find("girlHP(Clone)");
		Do("wait 3");
		Assert.True(Vector3.Distance(girl.transform.position, GameObject.Find("Cube8").transform.position) < 20);
	}

	[Fact]
	public void TheTrainCarriesItsPassenger()
	{
		Play("campaignBtn", 1);
		GameObject agent = GameObject.Find("blackSuitAndBC(Clone)");
		// The passenger has no NavMeshAgent but is tagged Enemy, and after one second it has moved
		// 5 units when rounded to one decimal place.
		Assert.Null(agent.GetComponent<NavMeshAgent>());
		Assert.Equal("Enemy", agent.tag);
		Vector3 start = agent.transform.position;
		Do("wait 1");
		Assert.Equal(5, Vector3.Distance(start, agent.transform.position), 1);
	}

	[Fact]
	public void PauseResumeRetryAndMenu()
	{
		Play("campaignBtn", 0);
		// Pausing sets timeScale and AudioListener.volume to 0, swaps panels and disables input.
		Do("click pauseBtn");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Shown("pauseMenuPanel") && !Shown("gamePlayPanel") && !Shown("gunView"));
		Assert.False(Get<FPSInputController>("myPlayer").enabled);
		// Two seconds spent paused do not advance the timer, which still reads 39 after resuming.
		Do("wait 2", "click resumeBtn");
		Assert.Equal("39", Label("timeLabel"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Shown("gamePlayPanel") && Get<FPSInputController>("myPlayer").enabled);

		// Retry stores 2 in levelToLoad, reloads city and shows the briefing panel again.
		Do("click pauseBtn", "click retryBtn", "wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("levelToLoad"));
		Assert.Equal("city", Application.loadedLevelName);
		Assert.True(Shown("LevelDescriptionPanel"));

		// A hit on the helicopter guard is confirmed through the logged death sound.
		Do("click playLevel", "aim helicopterGuard(Clone)", "click fireBtn");
		Assert.True(Logged("Sound maleDeath"));
		// Leaving for the menu from pause puts timeScale and volume back to 1, so the menu is not
		// left frozen or silent.
		Do("click pauseBtn", "click menuBtn", "wait 0.1");
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void NextRaisesTheClearedCountAndLoadsTheNextLevel()
	{
		Play("campaignBtn", 0);
		// missionCompleted is called directly instead of playing the level through, and it freezes
		// time behind the completed panel.
		GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionCompleted();
		Do("wait 0.1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("missionCompletedPanel") && !Shown("gamePlayPanel"));
		// Next raises campaignsCleared from 0 to 1 and loads railwayStation with the level 2
		// briefing.
		Do("click nextBtn", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("campaignsCleared"));
		Assert.Equal("railwayStation", Application.loadedLevelName);
		Assert.Equal("Campaign level 2: eliminate the man in the black suit riding the train.", Label("descriptionLabel"));
	}
}
