/*
 * Keeps the sound-effect and music AudioSources muted or unmuted to match the "sound" and "music"
 * PlayerPrefs flags, and shows the matching pair of on/off buttons. Start reads both flags and
 * applies them; an unset flag counts as 1. The two toggle methods receive button names from
 * btnClick, then write the flag, mute or unmute the source and swap which button is visible. A
 * flag of 1 means playing and 0 means muted.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour {


	public GameObject soundOnBtn;
	public GameObject soundOfBtn;

	public GameObject musicOnBtn;
	public GameObject musicOfBtn;

	private AudioSource musicSource;
	private AudioSource soundSource;

	public GameObject soundSourceObject;
	public GameObject musicSourceObject;


	void Start () {
	
		musicSource = musicSourceObject.GetComponent<AudioSource> ();
		soundSource = soundSourceObject.GetComponent<AudioSource> ();

		// At 1 the source plays, so soundOnBtn is hidden and soundOfBtn is the button shown; the
		// music block below follows the same rule.
		if(PlayerPrefs.GetInt("sound",1)==1){
			
			soundOnBtn.SetActive(false);
			soundOfBtn.SetActive(true);
			soundSource.mute = false;
			
		}else{
			soundOnBtn.SetActive(true);
			soundOfBtn.SetActive(false);
			soundSource.mute = true;
			
		}

		if(PlayerPrefs.GetInt("music",1)==1){
			
			musicOnBtn.SetActive(false);
			musicOfBtn.SetActive(true);
			musicSource.mute = false;
			
		}else{
			musicOnBtn.SetActive(true);
			musicOfBtn.SetActive(false);
			musicSource.mute = true;
			
		}
		
	
	}

	public void toggleValueSound(string btnName){
		
		print (btnName);

		// A name that matches neither case changes nothing.
		switch(btnName){
			
		case "soundOn":
			soundOnBtn.SetActive(false);
			soundOfBtn.SetActive(true);
			PlayerPrefs.SetInt("sound",1);
			soundSource.mute = false;
			print("Case Sound On");
			break;
			
		case "soundOf":
			soundOnBtn.SetActive(true);
			soundOfBtn.SetActive(false);
			PlayerPrefs.SetInt("sound",0);
			soundSource.mute = true;
			print ("Sound Source is mute now");
			print("Case Sound OF");
			
			
			break;
			
		
		
		}
	
	}

	public void toggleValueMusic(string btnName){
		
		switch(btnName){
			
		case "musicOn":
			musicOnBtn.SetActive(false);
			musicOfBtn.SetActive(true);
			PlayerPrefs.SetInt("music",1);
			musicSource.mute = false;
			print ("Case Music OF");
			break;

		case "musicOf":
			musicOnBtn.SetActive(true);
			musicOfBtn.SetActive(false);
			PlayerPrefs.SetInt("music",0);
			musicSource.mute = true;
			print ("Case Music On");
			
			
			break;
		
		
		}
		
	}
	
}
