/*
 * Routes every menu and HUD button click through one handler, which chooses its action by the
 * clicked object's name. Most cases toggle panels held by the scene's gameManager, change
 * Time.timeScale and AudioListener.volume, or load a scene. Progress buttons call
 * gameManager.updateStatus before going to the loading scene, because that scene picks its level
 * from the counter updateStatus raises. The rewarded-video cases count finished videos in
 * PlayerPrefs. At two they turn the showAds flag off, which stops gameManager.showAds from showing
 * ads later.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class btnClickForPlayGame : MonoBehaviour {
	/// <summary>
	/// Looked up once in Start on the gamePlayHandlers object, and read by every panel-toggling
	/// case below.
	/// </summary>
	private gameManager menu;
	SoundHandler soundHandlerObj ;
	void Start () {
		menu = GameObject.Find ("gamePlayHandlers").GetComponent<gameManager> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{

		// The case is picked by this GameObject's name, so renaming a button object changes or
		// disables its action.
		switch(transform.name)
		{
		case "playBtn" :
				Application.LoadLevel (1);
				print ("play Button was pressed");
			break;
		case "exitBtn":
			Application.Quit();
			break;
		// Pausing freezes time, mutes all audio and blocks player input, and resumeBtn undoes each
		// of these steps.
		case "pauseBtn":
			GameObject.Find("myPlayer").GetComponent<FPSInputController>().enabled = false;
			menu.gunView.SetActive(false);
			print("Pause btn Clicked");
			Time.timeScale = 0;
			menu.gamePlayPanel.SetActive(false);
			menu.pauseMenuPanel.SetActive(true);
			AudioListener.volume = 0 ;
			break;
		case "ratethisApp":
			Application.OpenURL("market://details?id=com.telletix.sniperoverkill3dassassinshooting");
			break;
		case "resumeBtn":
			Time.timeScale = 1;
			menu.gamePlayPanel.SetActive(true);
			menu.pauseMenuPanel.SetActive(false);
			// The saved sound setting is used here: a stored 0 keeps audio muted, and any other
			// value, or no stored value, restores volume 1.
			AudioListener.volume = PlayerPrefs.GetInt("sound",1) == 0 ? 0 : 1 ;
			GameObject.Find("myPlayer").GetComponent<FPSInputController>().enabled = true;
			menu.gunView.SetActive(true);
			break;
		case "retryBtn":
			// Stores the index of the current scene under levelToLoad before it switches to the
			// loading scene.
			PlayerPrefs.SetInt("levelToLoad",Application.loadedLevel);
			Application.LoadLevel("loadingScene");
			break;
		case "replayBtn":
			Application.LoadLevel("loadingScene");
			break;
		case "menuBtn" :
			// Time.timeScale persists across scene loads, so it is reset here to keep the main
			// menu from staying frozen after a pause or a mission end.
			Time.timeScale = 1 ;
			Application.LoadLevel("mainMenu");
			AudioListener.volume = 1 ;
			break;
		case "mainmenuBtn" :
			Time.timeScale = 1 ;
			Application.LoadLevel("mainMenu");
			AudioListener.volume = 1 ;
			break;
		case "tickBtn":
			Application.Quit();
			break;
		case "crossBtn":
			menu.exitDialougePanel.SetActive(false);
			menu.gamePlayPanel.SetActive(true);
			Time.timeScale = 1;
			break;
		case "nextLevelBtn":
			Time.timeScale = 1;
			PlayerPrefs.SetInt("levelToLoad" , Application.loadedLevel + 1);
			Application.LoadLevel("loadingScene");
			break;
		// Starts the level by reversing what gameManager.startSettings set up: health back to 300,
		// the gameplay HUD and gun shown, input on, the description hidden and the radio muted.
		case "playLevel":
			GameObject.Find("gamePlayHandlers").GetComponent<playerHealth>().resetHealth();
				menu.gamePlayPanel.SetActive(true);
				menu.LevelDescriptionPanel.SetActive(false);
				GameObject.Find("myPlayer").GetComponent<FPSInputController>().enabled = true;
				GameObject.Find("radio").GetComponent<AudioSource>().mute = true;
				menu.gunView.SetActive(true);
			    break;
		case "nextBtn":
			// The clear counter is raised before the load, so the loading scene picks the next
			// level rather than the same one again.
			GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().updateStatus();
			Application.LoadLevel("loadingScene");
			break;
		case "notNowBtn":
			menu.panelToEnable.SetActive(true);
			menu.removeAdspanel.SetActive(false);
			break;
		case "watchVideoToSkip":
			ShowOptions options = new ShowOptions();
			options.resultCallback = result =>
			{
				switch (result)
				{
				// Only a finished video advances progress, so a skipped or failed show changes
				// nothing.
				case ShowResult.Finished:
					GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().updateStatus();
					break;
				}
			};
			Advertisement.Show(null, options);
			break;
		case "watchVideoBtn":
			
			Vungle.onAdViewedEvent += onAdViewedEvent;
			Vungle.init("YOUR_VUNGLE_APP_ID", "vungleTest");
			options = new ShowOptions();
			options.resultCallback = result =>
			{
				switch (result)
				{
				case ShowResult.Finished:
					Debug.Log("Shown Video Finished");
					Vungle.playAd(false,string.Empty,6);
					PlayerPrefs.SetInt(Constants.rewardedVideoShown,PlayerPrefs.GetInt(Constants.rewardedVideoShown,0) + 1);
					// The test checks for equality with 2, so the ad-removal steps run only when
					// the count reaches exactly two.
					if(PlayerPrefs.GetInt(Constants.rewardedVideoShown ,0) == 2)
					{
						Debug.Log("2 Videos Shown Completed");
						PlayerPrefs.SetInt(Constants.showAds , 0);
						menu.panelToEnable.SetActive(true);
						menu.removeAdspanel.SetActive(false);
						AdMob.destroyBanner();
					}
					break;
				}
			};
			Advertisement.Show(null, options);
			break;
		}
	}
	void timeStopper()
	{
		Time.timeScale = 0 ;
	}
	/// <summary>
	/// Counts a viewed video the same way as the finished-video callback and removes ads once the
	/// count reaches 2.
	/// </summary>
	void onAdViewedEvent(double watched, double length){
		PlayerPrefs.SetInt(Constants.rewardedVideoShown,PlayerPrefs.GetInt(Constants.rewardedVideoShown,0) + 1);
		if(PlayerPrefs.GetInt(Constants.rewardedVideoShown ,0) == 2)
		{
			Debug.Log("2 Videos Shown Completed");
			PlayerPrefs.SetInt(Constants.showAds , 0);
			menu.panelToEnable.SetActive(true);
			menu.removeAdspanel.SetActive(false);
			AdMob.destroyBanner();
		}
	}
}
