/*
 * Classes a character as civilian, target or mainTarget and handles its death once. killIt stops
 * its firing, untags it, plays a sound named after its gender, starts the death animation, halts
 * navigation and destroys the object after four seconds. Two seconds after death, typeChecker
 * fails the mission for a civilian, or completes it for a target once no Enemy-tagged object
 * remains. mainTarget has no case there.
 */
using UnityEngine;

public class deathhandling : MonoBehaviour {
    public enum personType
    {
        civilian,target,mainTarget
    }
    public enum personGender
    {
        male,female
    }
    public personType type;
    public personGender gender;
    public GameObject ragdoll;
    bool died;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void killIt(Vector3 hitPoint)
    {
        if (!died)
        {
            died = true; // for making sure that this script should execute only once.
           
            SendMessage("stopFire", SendMessageOptions.DontRequireReceiver);
            // Clearing the tag keeps this object out of typeChecker's Enemy search, so killing the
            // last target can complete the mission.
            tag = "Untagged";
            GameObject.Find("gamePlayHandlers").GetComponent<soundPlayHandler>().playSound(gender.ToString());
            ragdoll = null;
            if (!ragdoll)
            {
                GetComponent<Animator>().SetTrigger("death");
                // typeChecker runs at 2 s, before the destroy at 4 s removes this object.
                Invoke("typeChecker", 2f);
                if (GetComponent<NavMeshAgent>())
                {
                    GetComponent<NavMeshAgent>().Stop();
                }
                if (GetComponent<reachingToDestination>())
                {
                    GetComponent<reachingToDestination>().enabled = false;
                }
                Destroy(gameObject, 4f);
            }
            else
            {
                Invoke("typeChecker", 2f);
                gameObject.SetActive(false);
                Instantiate(ragdoll, transform.position, transform.rotation);
            }
        }
    }
    private void typeChecker()
    {
        switch (type)
        {
            case personType.civilian:
                GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionFailed("You have killed an Innocent");
                break;
            case personType.target:
                GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
                foreach (GameObject g in enemies)
                {
                    Debug.Log(g.name);
                }
                if (enemies.Length  < 1)
                {
                    GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionCompleted();
                }
                break;
        }
    }

	
}
