using UnityEngine;

public class trainScript : MonoBehaviour {

	public float speed = 5f;

	// Moves along its forward while enabled; whatever is parented to its doors rides along.
	void Update () {
		transform.Translate (0, 0, speed * Time.deltaTime);
	}
}
