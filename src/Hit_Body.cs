/*
 * Kills the character at this object's root when it is hit. A raycast hit either spawns the bullet
 * camera, storing the root as the static victim, or calls killIt at once; then it plays audio and
 * runs base handling. A collision with a transform tagged "bullet" destroys that transform's
 * parent and kills the root directly.
 */
using UnityEngine;

public class Hit_Body : AS_BulletHiter {
	public bool bulletCam=false;
	public static GameObject bulletCamVictim;
	// Use this for initialization

	void Start () {
	// Falls back to the hierarchy root when no root was assigned.
	if (RootObject == null) {
			RootObject = transform.root.gameObject;
		}
}
	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		Debug.Log ("Its On Hit");
		if (bulletCam) {
			// The bullet camera flies to the hit point and kills the victim on arrival.
			bulletCamVictim = RootObject;
			GameObject cam = (GameObject)Instantiate (Resources.Load ("bulletCam"), Camera.main.transform.position, Camera.main.transform.rotation);
			cam.GetComponent<bulletCamScript> ().target = hit.point;
			cam.GetComponent<bulletCamScript> ().wasZooming = GameObject.FindGameObjectWithTag (Constants.Player).GetComponent<GunHanddle> ().CurrentGun.Zooming;
		} else {
			RootObject.GetComponent<deathhandling> ().killIt (hit.point);
		}
		AddAudio (hit.point);
		base.OnHit (hit, bullet);

		}
	void OnCollisionEnter(Collision col){
		Debug.Log ("Bullet Entered");
		if (col.transform.tag == "bullet") {
			Destroy(col.transform.parent.gameObject);
			RootObject.GetComponent<deathhandling> ().killIt (col.contacts[0].point);
			RootObject.GetComponent<Animator>().speed=1;
		}
		}
}
