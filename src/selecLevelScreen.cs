/*
 * Disables every level button whose index is greater than the stored levelsCleared; with none
 * cleared, only the first stays enabled.
 */
using UnityEngine;
public class selecLevelScreen : MonoBehaviour {

	int levelsCleared;
	public GameObject[] levelButtons;
	void Start () {
		levelsCleared = PlayerPrefs.GetInt("levelsCleared",0);
		for (int i=0; i< levelButtons.Length; i++) {
			if(i>levelsCleared){
				levelButtons[i].GetComponent< UIImageButton >().isEnabled = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
