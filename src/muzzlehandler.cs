using UnityEngine;

public class muzzlehandler : MonoBehaviour {
    GameObject bulletPre;
	// Use this for initialization
	void Start () {
        bulletPre = Resources.Load("enemyBullet") as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void fire()
    {
        if(transform.root.GetComponent<Animator>().GetBool("fire"))
        {
            Instantiate(bulletPre, transform.position, Quaternion.identity);
            // Reschedules itself every 1 to 3 seconds. Once the root animator's fire bool is
            // false, the chain stops.
            Invoke("fire", Random.Range(1.0f, 3.0f));
        }
    }
}
