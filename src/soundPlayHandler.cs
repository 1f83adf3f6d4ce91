using UnityEngine;

public class soundPlayHandler : MonoBehaviour {

	public AudioClip male;
	public AudioClip female;
	public AudioClip levelUp;

	// deathhandling passes the gender's name, "male" or "female".
	public void playSound(string gender){
		GetComponent<AudioSource> ().PlayOneShot (gender == "female" ? female : male);
	}

	public void playLevelUp(){
		GetComponent<AudioSource> ().PlayOneShot (levelUp);
	}
}
