/*
 * When enabled, finds the gameManager on mainMenuHandler. Pressing Escape then hides its main menu
 * panel, shows the exit dialog and logs a Google Analytics screen.
 */
using UnityEngine;

public class escHandler : MonoBehaviour {
    gameManager menu;

	// Use this for initialization
	void OnEnable () {
        menu = GameObject.Find("mainMenuHandler").GetComponent<gameManager>();
        Invoke("loadUnityAd", 1f);
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            menu.mainMenuPanel.SetActive(false);
            menu.exitDialougePanel.SetActive(true);
            GoogleAnalytics.instance.LogScreen("Exit button clicked");
        }
	}
    private void loadUnityAd()
    {
    }
}
