using UnityEngine;

/// <summary>
/// Holds a tap clip; clicked plays nothing.
/// </summary>
public class clickSound : MonoBehaviour {

	public AudioClip tap ;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void clicked() {
	}
}
