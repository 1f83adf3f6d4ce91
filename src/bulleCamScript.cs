using UnityEngine;

public class bulleCamScript : MonoBehaviour {
	
    Vector3 initialPosition;
	
    GameObject target;
    // Use this for initialization
	void Start () {
        target = GameObject.Find("Sphere");
        initialPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(target.transform.position);
        // Each frame moves 1% of the remaining distance, so the approach slows as it nears the
        // target.
        transform.position = Vector3.Lerp(transform.position, target.transform.position, 0.01f);
	}
}
