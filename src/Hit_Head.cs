/*
 * Sends head hits to the root's Hit_Body with bulletCam set, forcing the bullet camera path.
 */
using UnityEngine;

public class Hit_Head : AS_BulletHiter {
	public static GameObject bulletCamVictim;
	
	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{	print("Bullet hit");
		RootObject.GetComponent<Hit_Body>().bulletCam=true;
		RootObject.GetComponent<Hit_Body>().OnHit (hit, bullet);
	}
}
