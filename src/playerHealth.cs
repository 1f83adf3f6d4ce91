/*
 * Tracks player health as an integer that starts at 300. A timer drains 5 every 4 seconds and each
 * updateHealth call removes 10. The bar's x scale mirrors health, and dropping below 1 reports a
 * failed mission to gameManager. CurrentPlayerHealth works on the bar's UISlider value, which is
 * separate from this integer.
 */
using UnityEngine;

public class playerHealth : MonoBehaviour {
	public GameObject healthBar ;  
	public GameObject bloodParticle ;
	public GameObject pointt ;
	private GameObject	gameFinderObj ;
	private SoundPlayer soundPlayer;
	public AudioClip missileHit;
	private int health ;
	// Use this for initialization
	void Start () {
		health = 300;
		soundPlayer = GetComponent<SoundPlayer> ();
		// With no hits, draining 5 every 4 seconds empties 300 health in about 240 seconds.
		InvokeRepeating ("reduceHealth", 4f, 4f);
	}
	
	// Update is called once per frame
	void Update () {
		// The width equals raw health, so 300 gives 300 units and 150 gives half the bar.
		healthBar.transform.localScale = new Vector3(health,14,1);
		// Once health is at or below 0, the mission fails and this script stops updating.
		if(health < 1)
		{
			GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionFailed(string.Empty);
			enabled = false;
		}
		if(Input.GetKeyDown( KeyCode.O))
		{
			GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionFailed(string.Empty);
		}
		
	}
	
	public void CurrentPlayerHealth (float value)
	
	{
		
		GameObject particle = (GameObject)Instantiate (bloodParticle, pointt.transform.position, Quaternion.identity);
		
		Destroy (particle, 1f);
		
		soundPlayer.PlayerHitSound();
		
		float currhealth = healthBar.GetComponent<UISlider>().sliderValue;
		
		print ("Health of Player" + currhealth);
		// The slider is set to its old value plus value, and if the result reaches 1 or more,
		// scene 0 loads.
		if((healthBar.GetComponent<UISlider>().sliderValue = (currhealth + value)) >= 1f)
		{
			Application.LoadLevel(0);
		}
	}

	public void updateHealth()
	{
		health = health - 10;
		healthBar.transform.localScale = new Vector3(health,14,1);
		Camera.main.GetComponent<AudioSource>().PlayOneShot(missileHit);
		if(health < 1)
		{
			GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionFailed(string.Empty);
		}
	}
	private void reduceHealth()
	{
		health = health - 5 ;
	}
	public void resetHealth()
	{
		// Called by the playLevel button, so each level starts with full health and a full-width
		// bar.
		health = 300 ;
		healthBar.transform.localScale = new Vector3(health,14,1);
	}
}
