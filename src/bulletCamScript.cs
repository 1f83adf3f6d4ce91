/*
 * Runs a slow-motion bullet camera. Start freezes the victim in Hit_Body.bulletCamVictim and
 * stretches the physics step to one second. Update then eases this object toward a point 0.5
 * further along z, while the camera drifts back and keeps looking at it. Within 0.1 of that point
 * it restores time and the saved step, kills the victim, re-applies the gun zoom if wasZooming,
 * and hides and destroys the bullet.
 */
using UnityEngine;

public class bulletCamScript : MonoBehaviour {
    public float minimum;
    public bool wasZooming;
    public float maximum = 1.0f;
    Vector3 playerPos;
    public Vector3 target;
    float speed,force,fixedStep;
    public float duration = 1F;
    public MeshRenderer bulletrenderer;
    public Camera camera;

	// Use this for initialization
	void Start () {
        speed = 0;
        Hit_Body.bulletCamVictim.GetComponent<NavMeshAgent>().speed = 0;
        Hit_Body.bulletCamVictim.GetComponent<Animator>().speed = 0;
        transform.LookAt(target);
        // The step must be saved before it is overwritten, because the arrival branch writes this
        // value back.
        fixedStep = Time.fixedDeltaTime;
        Time.fixedDeltaTime = 1f;
        target = target + new Vector3(0,0,0.5f);
        playerPos = GameObject.Find("myPlayer").transform.position;
        
 
	}
	
	// Update is called once per frame
	void Update () {
        if (Vector3.Distance(transform.position, target) > 0.1f)
        {
            // Each frame covers a 2·deltaTime share of the remaining gap, so the approach slows as
            // it nears the target.
            transform.position = Vector3.Lerp(transform.position, target, 2f * Time.deltaTime);
            camera.transform.Translate(Mathf.Lerp(0, -0.03f, 0.2f), 0, -0.01f);
            camera.transform.LookAt(transform.position);
            transform.LookAt(target);
        }
        else
        {
            Time.timeScale = 1f;
            Time.fixedDeltaTime = fixedStep;
            Hit_Body.bulletCamVictim.GetComponent<deathhandling>().killIt(transform.position);
            if (wasZooming)
            {
                GameObject.FindGameObjectWithTag(Constants.Player).GetComponent<Gun>().Zoom();
            }
            bulletrenderer.enabled = false;
            Destroy(gameObject, 1.0f);
        }
	}
    void OnCollisionEnter(Collision col)
    {



    }

}
