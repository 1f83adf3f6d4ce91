/*
 * Handles clicks on menu buttons, choosing each action from the name of the button's own
 * GameObject. Actions switch panels on the gameManager held by "mainMenuHandler", pass sound and
 * music toggles to the SoundHandler on that object, write mode and level choices to PlayerPrefs
 * and load scenes, some after a delay through Invoke. Start must run before any panel case is
 * clicked, because it fills the menu reference.
 */
using UnityEngine;

public class btnClick : MonoBehaviour {
    private gameManager menu;
    private SoundHandler soundHandlerObj;
    
    void Start() {
        menu = GameObject.Find("mainMenuHandler").GetComponent<gameManager>();
    }

    void OnClick()
	{

		// Renaming a button in the scene changes or removes its action, and a name with no case
		// does nothing.
		string btnName = transform.name;

		switch(btnName){
			
			
		case "playBtn":
			menu.mainMenuPanel.SetActive(false);
                menu.modeSelectionPanel.SetActive(true);
            ChartboostAndroid.showRewardedVideo("abc");
			break;

		case "backBtn":
			menu.mainMenuPanel.SetActive(true);
			menu.levelSelectionPanel.SetActive(false);
			break;

		case "rateBtn":
			
			break;

		case "moreBtn":
            Application.OpenURL(PlayerPrefs.GetString(Constants.playStoreLinkString,"https://play.google.com/store/search?q=telletix%20games&c=apps"));
			break;

		case "mainMenuBtn":
			
			break;

		case "soundOn":
			GameObject.Find("mainMenuHandler").GetComponent<SoundHandler>().toggleValueSound("soundOn");
			break;
			
		case "soundOf":
			GameObject.Find("mainMenuHandler").GetComponent<SoundHandler>().toggleValueSound("soundOf");
			
			break;

		case "musicOn":
			print ("music on Clicked");
			GameObject.Find("mainMenuHandler").GetComponent<SoundHandler>().toggleValueMusic("musicOn");
			break;
			
		case "musicOf":
			print ("music of Clicked");
			GameObject.Find("mainMenuHandler").GetComponent<SoundHandler>().toggleValueMusic("musicOf");
			
			break;
			
	
		case "optionsBtn":
			
			break;

		case "soliderBtn":
			// soliderBtn and leiBtn both load Demo and differ only in the "level" value they
			// store, 1 or 2.
			PlayerPrefs.SetInt("level",1);
			Application.LoadLevel("Demo");
			
			break;
			
		case "leiBtn":
			PlayerPrefs.SetInt("level",2);
			Application.LoadLevel("Demo");
			break;
			
		case "yesBtn":
			
			Application.Quit();
			break;
			
		case "homeatLS":
			{
				menu.mainMenuPanel.SetActive(true);
				menu.levelSelectionPanel.SetActive(false);
				break;
			}
			
		case "exitBtn":
			{
				menu.mainMenuPanel.SetActive(false);
				menu.exitDialougePanel.SetActive(true);
				break;
			}
			
		case "noBtn":
			{
				menu.mainMenuPanel.SetActive(true);
				menu.exitDialougePanel.SetActive(false);
				break;
			}
			
		case "shareBtn":{
			
			break;
		}
			
		case "achivementsBtn":{
			
			break;
		}
			
			
		case "leaderboardBtn":{
			
			break;
		}
			
		case "commingSoon":{
				
				break;
			}
			
		case "level1Btn":{
			
			PlayerPrefs.SetInt("levelToLoad",1);
			
			Application.LoadLevel("loadingScene");
			
			
			break;
		}
			
		case "modeBack":{
			
			menu.modeSelectionPanel.SetActive(false);
			menu.mainMenuPanel.SetActive(true);
			
			break;
		}
			
		case "campaignBtn":{
			
			// Campaign stores the flags 1,0,0 and wanted stores 0,1,0, so exactly one mode flag is
			// 1 when loadingScene loads half a second later.
			modeSetter(1,0,0);
			Invoke("loadnextScene",0.5f);
			
			break;
		}
		case "wantedBtn":{
			
			modeSetter(0,1,0);
			Invoke("loadnextScene",0.5f);
			
			break;
		}
			
		case "challengeBtn":{
			
			// The notice stays for three seconds until resetText clears it; Find returns null if
			// no object is named "commingSoonLabel".
			GameObject.Find("commingSoonLabel").GetComponent<UILabel>().text="Comming Soon";
			Invoke("resetText",3f);
			break;
		}

		case "levelOneBtn":
			// Application.LoadLevel completes on the next frame, so the PlayerPrefs writes below
			// still run before the new scene starts.
			Application.LoadLevel(0);
			PlayerPrefs.SetInt("sceneToLoad",2);
			PlayerPrefs.SetInt("levelToPlay",1);
			break;
		case "levelTwoBtn":
			Application.LoadLevel(0);
			PlayerPrefs.SetInt("sceneToLoad",2);
			PlayerPrefs.SetInt("levelToPlay",2);
			break;
		case "levelThreeBtn":
			Application.LoadLevel(0);
			PlayerPrefs.SetInt("sceneToLoad",2);
			PlayerPrefs.SetInt("levelToPlay",3);
			break;
		case "nextBtn":
			Application.LoadLevel("loadingScene");
			
			break;

		case "settingsBtn":
			menu.settingspanel.SetActive(true);
			menu.mainMenuPanel.SetActive(false);

			break;

		case "settingsBack":
			menu.settingspanel.SetActive(false);
			menu.mainMenuPanel.SetActive(true);
			
			break;

		case "adsFreeBtn":
			print ("Hello");

			break;

		case "dummyAdsFree":
			// Flips showAds: an unset value counts as 0, so the first click stores 1 and the next
			// stores 0.
			if(PlayerPrefs.GetInt(Constants.showAds,0)==0){
				PlayerPrefs.SetInt(Constants.showAds,1);
				Debug.Log("Ads are enabled");
			}else{
				PlayerPrefs.SetInt(Constants.showAds,0);
				Debug.Log("Ads are Disabled");
			}
			
			break;

		case "adBtn":
			GoogleAnalytics.instance.LogScreen ("Ad for unblock me clicked");
            Application.OpenURL(PlayerPrefs.GetString(Constants.playStoreLinkString,string.Empty));

			break;
		


			
		}

	

		
	}

	/// <summary>
	/// A timeScale of 0 halts scaled time, which also holds back Invoke delays such as the ones
	/// above until it is raised again.
	/// </summary>
	void timeStopper(){
		
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Writes one 0 or 1 flag for each of the three modes.
	/// </summary>
	void modeSetter(int campaign,int wanted, int challenge){
		
		PlayerPrefs.SetInt("playingCampaign",campaign);
		PlayerPrefs.SetInt("playingWanted",wanted);
		PlayerPrefs.SetInt("playingChallenge",challenge);
	}

	void resetText(){
		
		GameObject.Find("commingSoonLabel").GetComponent<UILabel> ().text = string.Empty;
	}

	/// <summary>
	/// Target of the delayed Invoke calls, which find it by name, so its name must match their
	/// string exactly.
	/// </summary>
	void loadnextScene ()
	{
		
		Application.LoadLevel ("loadingScene");
	}
}
