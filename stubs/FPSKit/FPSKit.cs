// Stands in for the first-person shooter kit: controller, input, gun and bullet hits.
using UnityEngine;

public class FPSController : MonoBehaviour
{
	public float noiseX = 0.1f, noiseY = 0.1f;
}

public class FPSInputController : MonoBehaviour { }

public class Gun : MonoBehaviour
{
	public bool Zooming;
	public void Zoom() { Zooming = !Zooming; }
}

public class GunHanddle : MonoBehaviour
{
	public Gun CurrentGun;

	public void Shoot()
	{
		Transform aim = Camera.main.transform;
		RaycastHit hit;
		if (Physics.Raycast(aim.position, aim.forward, out hit))
		{
			AS_BulletHiter hiter = hit.collider.GetComponent<AS_BulletHiter>();
			if (hiter) hiter.OnHit(hit, new AS_Bullet());
		}
	}

	public void Zoom() { CurrentGun.Zoom(); }
}

public class AS_Bullet { }

public class AS_BulletHiter : MonoBehaviour
{
	public GameObject RootObject;
	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet) { }
	public void AddAudio(Vector3 point) { Debug.Log("Bullet impact sound at " + point); }
}
