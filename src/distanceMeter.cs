/*
 * Each frame shows in its UILabel the truncated distance to whatever the main camera's forward ray
 * hits; on a miss the label keeps its old text.
 */
using UnityEngine;

public class distanceMeter : MonoBehaviour {
	void Start () {
	}
	void Update () {
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit))
        {

            GetComponent<UILabel>().text = ((int)hit.distance).ToString();
        }
        
	}
}
