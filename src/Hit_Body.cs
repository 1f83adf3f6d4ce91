using UnityEngine;

public class Hit_Body : AS_BulletHiter {
	public bool bulletCam=false;
	public static GameObject bulletCamVictim;
	// Use this for initialization

	void Start () {
	// Without an assigned root, the hierarchy top is used.
	if (RootObject == null) {
			RootObject = transform.root.gameObject;
		}
}
	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		Debug.Log ("Its On Hit");
		RootObject.GetComponent<deathhandling> ().killIt (hit.point);
		AddAudio (hit.point);
		base.OnHit (hit, bullet);

		}
	void OnCollisionEnter(Collision col){
		Debug.Log ("Bullet Entered");
		if (col.transform.tag == "bullet") {
			// Removes the bullet's parent, not just the tagged collider.
			Destroy(col.transform.parent.gameObject);
			RootObject.GetComponent<deathhandling> ().killIt (col.contacts[0].point);
			RootObject.GetComponent<Animator>().speed=1;
		}
		}
}
