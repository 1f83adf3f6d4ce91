using UnityEngine;

public class reachingToDestination : MonoBehaviour {

	// The name of the object to walk to.
	public string destination;

	void Start () {
		GetComponent<NavMeshAgent> ().destination = GameObject.Find (destination).transform.position;
	}
}
