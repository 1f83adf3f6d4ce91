using UnityEngine;

public class hideOnPlay : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
        // Only rendering is turned off. The object itself stays active.
        GetComponent<Renderer>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {  
	}
}
