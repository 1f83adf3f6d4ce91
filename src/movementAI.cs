/*
 * Moves an NPC's NavMeshAgent toward a before-alert and then an after-alert destination. Start
 * sets the pre-alert speed and polls distanceCheck every second. Each check reassigns the
 * destination; on arrival within 1 unit at normal time, it acts on decision: stop, call the
 * overridable assignnextPoint, face the player and fire, or fail the mission. Alert switches to
 * the after-alert point and speed, and the string setters resolve named scene objects to
 * positions.
 */
using UnityEngine;

public class movementAI : MonoBehaviour {

	public NavMeshAgent agent;
    public Vector3 destination;
    public Vector3 destinationAfterAlrt;
        
	public GameObject destObj;
    public int speedBeforeAlert;
    public int speedAfterAlert;
    public bool walkOnStart;
    public bool fireDirection;
    public enum afterReaching
    {
        stand, moveToNext, sitAndFire,missionFailed,ZombiAttack // case for cehcking what to do after reaching to a desitination, theGameObject type needs to be identified for 
                                        // various operations
    }
    public afterReaching decision; // for setting decisions from inspector


	public void Start () {
        agent = GetComponent<NavMeshAgent>();
        agent.speed = speedBeforeAlert;
        // Because each check reassigns the destination, walkOnStart only decides whether the agent
        // moves during the first second before polling begins.
        InvokeRepeating("distanceCheck", 1.0f, 1.0f);
        if (walkOnStart)
        {
            agent.destination = destination;
        }
	}
    public void distanceCheck()
    {
        if (agent != null && agent.enabled && agent.isOnNavMesh)
        {

            // Reassigning every tick means any change to the destination field, by Alert or the
            // setters, is picked up within a second.
            agent.destination = destination;
            // Arrival waits for the path. The timeScale test skips it while time is slowed or paused.
            if (!agent.pathPending && agent.remainingDistance <= 1f && Time.timeScale == 1)
            {
                print(agent.remainingDistance);
                switch (decision)
                {
                    // will always decide after reaching on standing there.
                    case afterReaching.stand:
                        GetComponent<Animator>().SetFloat("distance", agent.remainingDistance);
                        GetComponent<NavMeshAgent>().Stop();
                        // stand, sitAndFire and missionFailed cancel polling so their action runs
                        // once; moveToNext and ZombiAttack keep polling every second.
                        CancelInvoke("distanceCheck");
                        break;
                    // after reaching there need to move on to next point
                    case afterReaching.moveToNext:

                        assignnextPoint();

                        break;

                    case afterReaching.sitAndFire:
                        GetComponent<Animator>().SetBool("fire", true);
                        transform.LookAt(GameObject.Find("myPlayer").transform.position);
                        CancelInvoke("distanceCheck");
                        break;
                    case afterReaching.ZombiAttack:
                        break;
                    case afterReaching.missionFailed:
                        GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionFailed("You have been too slow");
                        CancelInvoke("distanceCheck");
                        break;


                }
            }

        }
    }
    /// <summary>
    /// agent is assigned in Start, so Alert depends on Start having run first.
    /// </summary>
    public virtual void Alert()
    {
        destination = destinationAfterAlrt;
        agent.destination = destinationAfterAlrt;
        agent.speed = speedAfterAlert;
    }
    public virtual void assignnextPoint()
    {
        print("Next Point Assigned");

    }
   
	public void setDestinationbeforeAlert(string point)
	{
		destination = GameObject.Find(point).transform.position;
	}
    public void loadMissionFailPanel()
    {
        GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionFailed("You have been too slow");
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        foreach (GameObject g in enemies)
        {
            Destroy(g);
        }
    }
	public void setDestinationAfterAlert(string point)
	{
		destinationAfterAlrt = GameObject.Find(point).transform.position;
	}
}
