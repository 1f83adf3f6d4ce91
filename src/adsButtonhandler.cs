using UnityEngine;

public class adsButtonhandler : MonoBehaviour {
	public GameObject removeAdsBtn;
	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){

		// A missing key means ads are shown; only 0 hides the remove-ads button.
		if (PlayerPrefs.GetInt (Constants.showAds, 1) == 0) {
			removeAdsBtn.SetActive(false);		
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
