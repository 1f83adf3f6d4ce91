/*
 * Seeds PlayerPrefs from the inspector for testing a mode. It sets the mode flags and writes
 * levelsCleared as that mode's cleared count, using the literal keys descriptionManager reads.
 */
using UnityEngine;

public class levelDebugger : MonoBehaviour {
    public enum modeToPlay
    {
        playingCampaign,playingWanted
    }
    public modeToPlay play;
    public int levelsCleared;
    void Start () {
        switch (play)
        {
            case modeToPlay.playingCampaign:
                modeSetter(1, 0, 0);
                PlayerPrefs.SetInt("campaignsCleared", levelsCleared);
                print("Playing campaign");
                break;
            case modeToPlay.playingWanted:
                modeSetter(0, 1, 0);
                PlayerPrefs.SetInt("wantedCleared", levelsCleared);
                print("Playing Wanted");
                break;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// All three flags are written because readers test them in order and take the first one equal
    /// to 1, so a stale flag could win.
    /// </summary>
    void modeSetter(int campaign, int wanted, int challenge)
    {
        PlayerPrefs.SetInt("playingCampaign", campaign);
        PlayerPrefs.SetInt("playingWanted", wanted);
        PlayerPrefs.SetInt("playingChallenge", challenge);
    }
}
