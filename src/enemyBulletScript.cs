/*
 * Every 0.2 seconds moves the bullet halfway toward where the player stood at spawn, and destroys
 * it within 1 unit of that point or after two seconds.
 */
using UnityEngine;

public class enemyBulletScript : MonoBehaviour {
    Vector3 target;
	void Start () {
        target = GameObject.Find("myPlayer").transform.position;
        InvokeRepeating("distanceCheck", 0.0f, 0.2f);
        Destroy(gameObject, 2f);
	}
    void distanceCheck()
    {
        transform.position = Vector3.Lerp(transform.position, target, 0.5f);
        if (Vector3.Distance(transform.position, target) < 1.0f)
        {
            Destroy(gameObject);
        }
    }
	
}
