using UnityEngine;

public class buttonDebug : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        if (name == "testAdButton")
        {
            AdMob.hideBanner(true);
            AdMob.destroyBanner();
            // The stored 0 keeps ads off in later sessions.
            PlayerPrefs.SetInt(Constants.showAds, 0);
            GameObject.Find("adsFreeBtn").SetActive(false);
        }
    }
}
