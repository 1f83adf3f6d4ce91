/*
 * Chooses the next level scene from the active mode and its cleared counter, then loads it
 * asynchronously while a sprite fill mirrors load progress. Start first restores normal time and
 * logs both counters to analytics.
 */
using UnityEngine;
using System.Collections;

public class loadingScene : MonoBehaviour {

	private string sceneToLoad ; 
	public float speed ; 
	public UISprite loadingbar ;
	/// <summary>
	/// Index 0 is never loaded, because lookups use counter + 1.
	/// </summary>
	private string[] scenes = {
		"",
		"city",
		"railwayStation",
		"city",
		"militaryCompound",
		"airPort",
		"militaryCompound",
		"city",
		"city","city"
	};
	private string[] wantedScenes = {
		"",
		"city",
		"city",
		"city",
		"city",
		"railwayStation",
		"city",
		"militaryCompound",
		"militaryCompound",
		"militaryCompound",
		"militaryCompound",
		"airPort",
		"airPort",
		"militaryCompound",
		"city"
	};

	void Start () {
		Time.timeScale = 1 ;
		GoogleAnalytics.instance.LogScreen("Campaigns Cleared : " + PlayerPrefs.GetInt(Constants.campaignsCleared,0).ToString() + ",Wanted Cleared : " + PlayerPrefs.GetInt(Constants.wantedCleared)) ;
		print("Campaigns Cleared : " + PlayerPrefs.GetInt(Constants.campaignsCleared,0).ToString() + ",Wanted Cleared : " + PlayerPrefs.GetInt(Constants.wantedCleared)) ;

			loadSelectedLevel();
	}

	private void loadSelectedLevel()
	{
		if(PlayerPrefs.GetInt(Constants.playingCampaign ,0) == 1)
		{
			int currCamScene = PlayerPrefs.GetInt(Constants.campaignsCleared,0);
			print(currCamScene.ToString() + " , " + scenes.Length.ToString() );
			// With 10 entries, a counter of 9 wraps to 0 and loads scenes[1] "city", while a
			// counter of 3 loads scenes[4] "militaryCompound".
			if(currCamScene == scenes.Length-1)
			{
				PlayerPrefs.SetInt(Constants.campaignsCleared , 0);
			}
			currCamScene = PlayerPrefs.GetInt(Constants.campaignsCleared,0);
			sceneToLoad = scenes[currCamScene + 1];
		}
		else if(PlayerPrefs.GetInt(Constants.playingWanted ,0) == 1)
		{
			int currWanScene = PlayerPrefs.GetInt(Constants.wantedCleared,0);
			// The wanted list has 15 entries, so a counter of 14 wraps to 0 and the next scene is
			// wantedScenes[1].
			if(currWanScene + 1  == wantedScenes.Length)
			{
				PlayerPrefs.SetInt(Constants.wantedCleared , 0);
			}
			currWanScene = PlayerPrefs.GetInt(Constants.wantedCleared,0);
			sceneToLoad = wantedScenes[currWanScene+1];
		}
		
		// If neither mode flag is set, sceneToLoad stays null when the load starts.
		StartCoroutine(LoadLevel());
	}


	private IEnumerator LoadLevel()
	{
		AsyncOperation async = Application.LoadLevelAsync (sceneToLoad);
		while(!async.isDone )
		{
			// Progress goes from 0 toward 1 and is copied into the bar once per frame until the
			// load finishes.
			loadingbar.fillAmount = async.progress;
			yield return 0;
		}
	}

}
