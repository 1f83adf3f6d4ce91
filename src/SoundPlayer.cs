/*
 * Plays the firing and player-damage clips as one-shots on the main camera's AudioSource, so
 * repeated calls overlap instead of cutting each other off.
 */
using UnityEngine;

public class SoundPlayer : MonoBehaviour {

	public AudioClip bulletSound;
	public AudioClip playerDamage;
	string selectedSound;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		        
	}

	public void FiringSound(){
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (bulletSound);
	}

	public void PlayerHitSound(){
		Camera.main.GetComponent<AudioSource> ().PlayOneShot (playerDamage);
	}
}
