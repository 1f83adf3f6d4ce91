using UnityEngine;

public class soundFixer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// A missing key counts as sound on. Values other than 0 or 1 leave the volume unchanged.
		if (PlayerPrefs.GetInt("sound",1)==1) {
			AudioListener.volume = 1;
		} else if (PlayerPrefs.GetInt("sound",1)==0) {
			AudioListener.volume = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
