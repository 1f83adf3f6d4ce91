/*
 * Fills the level briefing panel from a text asset chosen by the PlayerPrefs mode flags: campaign,
 * then wanted, then challenge, with the first match winning and the first file as fallback. It
 * takes the line after the saved cleared count, splits it on '#', and shows field 1 as the
 * description. Field 2, trimmed, becomes the objective sprite and Constants.targetName.
 */
using UnityEngine;

public class descriptionManager : MonoBehaviour {

	// Use this for initialization
    public TextAsset[] allFiles;
    TextAsset descriptionFile;
    string allDescription;
    public string stringToSearch;
	void Start () {
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("playingCampaign", 0) == 1)
        {
            descriptionFile = allFiles[0];
            stringToSearch = "campaignsCleared";
        }
        else if(PlayerPrefs.GetInt("playingWanted", 0) == 1)
        {
            descriptionFile = allFiles[1];
            stringToSearch = "wantedCleared";
        }
        else if (PlayerPrefs.GetInt("playingChallenge", 0) == 1)
        {
            descriptionFile = allFiles[2];
            stringToSearch = "challengeCleared";
        }
        else
        {
            descriptionFile = allFiles[0]; // default values
        }
        // With no mode flag set, stringToSearch keeps whatever value it already had.
        allDescription = descriptionFile.text;
        string[] lines = allDescription.Split("\n"[0]);
        string selectedLevel = lines[PlayerPrefs.GetInt(stringToSearch, 0) + 1];
        string[] fields = selectedLevel.Split("#"[0]);
        
        
        transform.FindChild("descriptionLabel").GetComponent<UILabel>().text = fields[1];
        string imageName = fields[2];
        transform.FindChild("objectiveImage").GetComponent<UISprite>().spriteName = imageName.Trim();
        Constants.targetName = imageName.Trim(); // assignment for target image
        transform.FindChild("objectiveImage").gameObject.SetActive(true);
        
	}
	
    

}
