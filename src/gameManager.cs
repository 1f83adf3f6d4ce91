/*
 * Holds the scene's UI panels and controls how a mission starts and ends. Start resets time and,
 * in any scene other than mainMenu, shows only the level description until playLevel is pressed.
 * Failing or completing a mission shows its result panel, freezes the game through
 * missionFailedCleared, and records that panel in panelToEnable. Later the notNowBtn and
 * rewarded-video handlers show panelToEnable again in place of the remove-ads panel. updateStatus
 * raises the cleared counter of the active mode, and loadingScene reads that counter to choose the
 * next scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class gameManager : MonoBehaviour {
	public GameObject missionFailedPanel;
	public GameObject missionCompletedPanel;
	public GameObject gamePlayPanel;
	public GameObject pauseMenuPanel;
	public GameObject exitDialougePanel;
	public GameObject mainMenuPanel;
	public GameObject LevelDescriptionPanel;
	public GameObject gunView ;
	public GameObject levelSelectionPanel;
	public GameObject modeSelectionPanel;
	public GameObject settingspanel;
	public GameObject removeAdspanel ;
	/// <summary>
	/// Set to the result panel that was last shown, so that closing the remove-ads panel can bring
	/// it back.
	/// </summary>
	public GameObject panelToEnable;
	public GameObject scopePanel;
	public GameObject nxtBtn;

	void Start () {
		Time.timeScale = 1;
		startSettings ();
		string name = "abcdefghi mno";
		if(name.Contains("mno"))
			Debug.Log("It Contains");
	}

	private void startSettings()
	{
		if(Application.loadedLevelName != "mainMenu")
		{
			missionFailedPanel.SetActive(false);
			missionCompletedPanel.SetActive(false);
			gamePlayPanel.SetActive(false);
			pauseMenuPanel.SetActive(false);
			gunView.SetActive(false);
			LevelDescriptionPanel.SetActive(true);
			removeAdspanel.SetActive(false);
			scopePanel.SetActive(false);
			AdMob.destroyBanner();
		}
	}

	/// <summary>
	/// The message becomes the failure reason label, and playerHealth passes an empty string.
	/// </summary>
	public void missionFailed(string message)
	{
		missionFailedPanel.SetActive (true);
		missionFailedPanel.transform.FindChild("reasonToFail").GetComponent<UILabel>().text = message;
		// The result panel is shown first, because the ad step inside missionFailedCleared may
		// hide it again in favor of the remove-ads panel.
		missionFailedCleared();
		panelToEnable = missionFailedPanel;
	}

	public void missionCompleted()
	{
		missionCompletedPanel.SetActive(true);
		missionFailedCleared ();
		panelToEnable = missionCompletedPanel;
		// The objective image is picked by sprite name, using Constants.targetName with
		// surrounding whitespace removed.
		missionCompletedPanel.transform.FindChild ("objectiveClearImage").GetComponent<UISprite> ().spriteName = Constants.targetName.Trim ();
	}

	private void missionFailedCleared()
	{
		disableInputs ();
		// Zoom is switched off on the player's current gun so the result panel is not seen through
		// the scope.
		GameObject.FindGameObjectWithTag (Constants.Player).GetComponent<GunHanddle>().CurrentGun.Zooming = false ;
		// Freezing time stops gameplay while the result panel is open, and the menu and retry
		// buttons set the scale back to 1.
		Time.timeScale = 0;
		GameObject.Find (Constants.gamePlayHandlers).GetComponent<timeHandler> ().enabled = false;
		gamePlayPanel.SetActive (false);
		gunView.SetActive (false);
		GameObject.Find (Constants.gamePlayHandlers).GetComponent<soundPlayHandler> ().playLevelUp ();
		showAds ();
		if(GameObject.Find("bulletCam(Clone)") != null)
		Destroy (GameObject.Find("bulletCam(Clone)"));
	}

	public void updateStatus()
	{
		// If neither mode flag is set, this stays 0, and 0 % 5 == 0 passes the ad check below.
		int levelCleared = 0;
		if(PlayerPrefs.GetInt(Constants.playingCampaign,0) == 1)
		{
			PlayerPrefs.SetInt(Constants.campaignsCleared,PlayerPrefs.GetInt(Constants.campaignsCleared,0)+1);
			levelCleared = PlayerPrefs.GetInt(Constants.campaignsCleared);
			print(PlayerPrefs.GetInt(Constants.campaignsCleared ,0));
		}
		else if(PlayerPrefs.GetInt(Constants.playingWanted,0) == 1)
		{
			PlayerPrefs.SetInt(Constants.wantedCleared,PlayerPrefs.GetInt(Constants.wantedCleared,0)+1);
			levelCleared = PlayerPrefs.GetInt(Constants.wantedCleared);
		}

		// For example, a campaign counter going from 4 to 5 gives 5 % 5 == 0, so an interstitial
		// plays if one is ready.
		if(levelCleared % 5 == 0 && Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}

	private void disableInputs()
	{
		GameObject.Find("myPlayer").GetComponent<FPSInputController>().enabled = false;
	}

	private void showAds()
	{
		// The flag defaults to 1, so ads are on until the rewarded-video flow stores 0.
		if(PlayerPrefs.GetInt(Constants.showAds,1) == 1)
		{
			
			GameObject.Find("Adshandler").GetComponent<adshandler>().showAds("missionCleared");
			// AdSwitch defaults to 0, so the remove-ads panel replaces the result panels only once
			// it is set to 1 and an ad is ready.
			if(Advertisement.IsReady() && PlayerPrefs.GetInt(Constants.AdSwitch,0) == 1)
			{
				removeAdspanel.SetActive(true);
				missionCompletedPanel.SetActive(false);
				missionFailedPanel.SetActive(false);
			}
		}
	}
}
