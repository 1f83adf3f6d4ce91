/*
 * Plays campaign and wanted levels and checks how shooting, timers, health, enemy movement and
 * breath holding end or change a mission. Each test enters a level through Play with a mode button
 * and a cleared count, then drives it with clicks, aims, key presses and timed waits or calls a
 * script directly, and reads back panels, labels, tags, component fields and log lines.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : GameTest
{
	/// <summary>
	/// Find skips inactive and destroyed objects, so this gives null once the player object is off.
	/// </summary>
	static GameObject Player { get { return GameObject.Find("myPlayer"); } }

	[Fact]
	public void ShootingTheTargetCompletesTheMissionAndBlocksFireForASecond()
	{
		Play("campaignBtn", 0);
		Do("aim helicopterGuard(Clone)", "click fireBtn");
		Assert.True(Logged("Sound maleDeath"));
		Assert.Equal("Untagged", GameObject.Find("helicopterGuard(Clone)").tag);
		Assert.False(Get<UIButton>("fireBtn").isEnabled);
		// Engine.Click ignores a disabled button, so this second shot is dropped; a second later
		// the button is enabled again.
		Do("click fireBtn", "wait 1");
		Assert.True(Get<UIButton>("fireBtn").isEnabled);
		// The completed panel comes between one and two seconds after the kill.
		Assert.False(Shown("missionCompletedPanel"));
		Do("wait 1");
		Assert.True(Shown("missionCompletedPanel") && !Shown("gamePlayPanel"));
		Assert.Equal("rooftopMan", Get<UISprite>("objectiveClearImage").spriteName);
		Assert.True(Logged("Sound levelUp"));
		Assert.False(Player.GetComponent<FPSInputController>().enabled);
	}

	[Fact]
	public void ShootingTheCivilianFailsTheMission()
	{
		Play("campaignBtn", 2);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);
		Do("aim saraFinn(Clone)", "click fireBtn", "wait 2.1");
		Assert.True(Logged("Sound femaleDeath"));
		Assert.Equal("You have killed an Innocent", Label("reasonToFail"));
	}

	[Fact]
	public void HeadShotRunsTheBulletCameraToTheKill()
	{
		Play("campaignBtn", 0);
		Do("click zoomBtn", "aim head", "click fireBtn", "wait 0.1");
		GameObject victim = GameObject.Find("helicopterGuard(Clone)");
		Assert.Same(victim, Hit_Body.bulletCamVictim);
		Assert.NotNull(GameObject.Find("bulletCam(Clone)"));
		Assert.Equal(0, victim.GetComponent<NavMeshAgent>().speed);
		Assert.Equal("Enemy", victim.tag);
		Do("wait 3.5");
		Assert.Equal("Untagged", victim.tag);
		Do("wait 2");
		Assert.True(Shown("missionCompletedPanel"));
		Assert.Null(GameObject.Find("bulletCam(Clone)"));
		Assert.False(Player.GetComponent<Gun>().Zooming);
		Assert.Equal(0.02f, Time.fixedDeltaTime);
	}

	[Fact]
	public void HoldingBreathStillsTheAimForTenSeconds()
	{
		Play("campaignBtn", 0);
		Do("click breathBtn");
		FPSController controller = Player.GetComponent<FPSController>();
		Assert.Equal(0, controller.noiseX);
		Assert.Equal(0, Get<Animator>("breathBtn").speed);
		Do("wait 9.9", "click breathBtn");
		Assert.Equal(0, controller.noiseY);
		Do("wait 0.2");
		Assert.Equal(0.1f, controller.noiseX);
		Assert.True(Get<UIButton>("breathBtn").isEnabled);
	}

	[Fact]
	public void DistanceLabelShowsTheDistanceAimedAt()
	{
		Play("campaignBtn", 0);
		GameObject guard = GameObject.Find("helicopterGuard(Clone)");
		// Distance truncated after subtracting 0.6: at 52.9 the label should read 52, since 52.3
		// casts to 52.
		int expected = (int)(Vector3.Distance(Camera.main.transform.position, guard.transform.position) - 0.6f);
		Do("aim helicopterGuard(Clone)", "wait 0.03");
		Assert.Equal(expected.ToString(), Label("distanceLabel"));
	}

	[Fact]
	public void TimeRunningOutFailsTheMission()
	{
		Play("campaignBtn", 0);
		// The time-up failure lands between 38.5 and 39.5 seconds after playLevel is clicked, and
		// then freezes the game with timeScale 0.
		Do("wait 38.5");
		Assert.False(Shown("missionFailedPanel"));
		Do("wait 1");
		Assert.Equal("Time up", Label("reasonToFail"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HealthRunsDownAndHitsPlayTheDamageSound()
	{
		Play("wantedBtn", 0);
		Do("wait 4.1");
		Assert.Equal(295, GameObject.Find("healthBar").transform.localScale.x);
		// Calls the health script directly; the slider then holds the same 0.25 and the damage
		// sound is logged.
		GameObject.Find("gamePlayHandlers").GetComponent<playerHealth>().CurrentPlayerHealth(0.25f);
		Assert.True(Logged("Sound playerDamage"));
		Assert.Equal(0.25f, Get<UISlider>("healthBar").sliderValue);
		Do("key O");
		Assert.True(Shown("missionFailedPanel"));
	}

	[Fact]
	public void HealthRunningOutFailsTheMissionOnce()
	{
		Play("campaignBtn", 4);
		Do("wait 250");
		Assert.True(Shown("missionFailedPanel"));
		// Failure must show the interstitial only once, however long the wait runs on after the
		// panel appears.
		Assert.Single(Log(), l => l == "AdMob interstitial shown");
	}

	[Fact]
	public void TheBombBagReachingTheBombSpotFailsTheMission()
	{
		Play("wantedBtn", 1);
		Do("wait 6.5");
		Assert.Null(GameObject.Find("terroristWithBag(Clone)"));
		Assert.NotNull(GameObject.Find("bumbBlast(Clone)"));
		Do("wait 2");
		Assert.Equal("many Innocent lives lost in Bomb Blast", Label("reasonToFail"));
	}

	[Fact]
	public void ZombieReachingItsPointFailsTheMissionAndShootingItWinsIt()
	{
		Play("campaignBtn", 6);
		GameObject zombie = GameObject.Find("FatZombie(Clone)");
		Do("wait 1.1");
		Assert.Equal(2, zombie.GetComponent<NavMeshAgent>().speed);
		Assert.False(Shown("missionFailedPanel"));
		Do("wait 11");
		Assert.Equal("You have been too slow", Label("reasonToFail"));

		// Retry requests a level load that Engine runs only at the end of a frame, so the short
		// wait comes before clicking playLevel on the reloaded briefing.
		Do("click retryBtn", "wait 0.1", "click playLevel", "aim FatZombie(Clone)", "click fireBtn", "wait 2.2");
		Assert.True(Shown("missionCompletedPanel"));
	}

	[Fact]
	public void AlertSendsTheZombiesOnFaster()
	{
		Play("campaignBtn", 7);
		Do("wait 1.1");
		GameObject.Find("gamePlayHandlers").GetComponent<alertEnemies>().AlertEnemies();
		Vector3 after = GameObject.Find("patpoint9").transform.position;
		foreach (GameObject zombie in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			Assert.Equal(3, zombie.GetComponent<NavMeshAgent>().speed);
			// Alerting points every Enemy at patpoint9's z and raises its speed to 3; three
			// seconds on, all are past z 85.
			Assert.Equal(after.z, zombie.GetComponent<NavMeshAgent>().destination.z);
		}
		Do("wait 3");
		Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), zombie => Assert.True(zombie.transform.position.z > 85));
	}

	[Fact]
	public void SoldiersFireUntilTheirFireFlagDrops()
	{
		Play("campaignBtn", 5);
		GameObject marine = GameObject.Find("lowPolyMarine(Clone)");
		Assert.Equal(4, marine.transform.localScale.x);
		marine.GetComponent<Animator>().SetBool("fire", true);
		// Sets the fire flag, then fires once by hand; the loop below looks for a newer enemy
		// bullet while the flag stays true.
		marine.transform.FindChild("muzzle").GetComponent<muzzlehandler>().fire();
		GameObject bullet = GameObject.Find("enemyBullet(Clone)");
		Vector3 start = bullet.transform.position;
		Do("wait 0.3");
		Assert.True(Vector3.Distance(bullet.transform.position, Player.transform.position) < Vector3.Distance(start, Player.transform.position));
		bool firedAgain = false;
		// Any bullet object other than the first one, seen over 95 frames, proves a repeat shot.
		for (int i = 0; i < 95; i++)
		{
			game.Wait(Game.frame);
			GameObject next = GameObject.Find("enemyBullet(Clone)");
			firedAgain |= next != null && next != bullet;
		}
		Assert.True(firedAgain);
		marine.GetComponent<Animator>().SetBool("fire", false);
		// With the flag cleared, 5.1 seconds later no enemy bullet is left.
		Do("wait 5.1");
		Assert.Null(GameObject.Find("enemyBullet(Clone)"));
	}
}
