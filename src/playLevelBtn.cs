/*
 * Starts play from the level description panel. Start pauses time and finds the resourcemanager on
 * gamePlayHandlers. A click resumes time, hides the panel, enables the player's FPSInputController
 * and the listed objects, then loads a level picked by mode and progress from PlayerPrefs.
 * Campaign is tested before wanted.
 */
using UnityEngine;

public class playLevelBtn : MonoBehaviour {
    resourcemanager mgr;
    public GameObject[] objectsTOActivate;


	// Use this for initialization
	void Start () {
        // A timeScale of 0 holds the scene still while the description shows, until OnClick sets
        // it back to 1.
        Time.timeScale = 0;
        mgr = GameObject.Find("gamePlayHandlers").GetComponent<resourcemanager>();
	}
	
	// Update is called once per frame
	void Update () {
	}
    void OnClick()
    {
        Time.timeScale = 1f;
        GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().LevelDescriptionPanel.SetActive(false);
        GameObject.Find("myPlayer").GetComponent<FPSInputController>().enabled = true;
        // The listed objects are activated before any level loads.
        foreach (GameObject g in objectsTOActivate)
        {
            g.SetActive(true);
        }
        // The campaign flag defaults to 1, so when it was never saved, the campaign branch runs
        // even if the wanted flag is 1.
        if (PlayerPrefs.GetInt(Constants.playingCampaign, 1) == 1)
        {
            // The cleared count picks the next level: 0 loads C1 and 8 loads C9. Any count outside
            // 0 to 8 matches no case, so no level loads.
            switch (PlayerPrefs.GetInt(Constants.campaignsCleared, 0))
            {
                case 0:
                    mgr.loadLevelC1();
                    break;
                case 1:
                    mgr.loadLevelC2();
                    break;
                case 2:
                    mgr.loadLevelC3();
                    break;
                case 3:
                    mgr.loadLevelC4();
                    break;
                case 4:
                    mgr.loadLevelC5();
                    break;
                case 5:
                    mgr.loadLevelC6();
                    break;
                case 6:
                    mgr.loadLevelC7();
                    break;
                case 7:
                    mgr.loadLevelC8();
                    break;
               
                case 8:
                    mgr.loadLevelC9();
                    break;
            }
        }
        else if (PlayerPrefs.GetInt(Constants.playingWanted, 0) == 1)
        {
            print("Playing wanted");
            // Same mapping for wanted: a cleared count n from 0 to 13 loads w(n+1), so 4 loads w5.
            // Any other count loads nothing.
            switch (PlayerPrefs.GetInt(Constants.wantedCleared, 0))
            {
                case 0:
                    mgr.loadLevelw1();
                    break;
                case 1:
                    mgr.loadLevelw2();
                    break;
                case 2:
                    print("Case 2");
                    mgr.loadLevelw3();
                    break;
                case 3:
                    print("Case 3");
                    mgr.loadLevelw4();
                    break;
                case 4:
                    mgr.loadLevelw5();
                    break;
                case 5:
                    print("Case 5");
                    mgr.loadLevelw6();
                    break;
                case 6:
                    print("Case 6");
                    mgr.loadLevelw7();
                    break;
                case 7:
                    print("Case 7");
                    mgr.loadLevelw8();
                    break;
                case 8:
                    print("Case 8");
                    mgr.loadLevelw9();
                    break;
                case 9:
                    print("Case 9");
                    mgr.loadLevelw10();
                    break;
                case 10:
                    print("Case 10");
                    mgr.loadLevelw11();
                    break;
                case 11:
                    print("Case 11");
                    mgr.loadLevelw12();
                    break;
                case 12:
                    print("Case 12");
                    mgr.loadLevelw13();
                    break;
                case 13:
                    print("Case 13");
                    mgr.loadLevelw14();
                    break;
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
        }
        
    }
}
