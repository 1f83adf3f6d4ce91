/*
 * Sends the NavMeshAgent to a random enemyPos-tagged object and picks another, possibly the same
 * one, once the path leaves under 5 units.
 */
using UnityEngine;

public class enemyMovement : MonoBehaviour {

    NavMeshAgent agent;
    GameObject[] pos;
	
	void Start () {
        pos = GameObject.FindGameObjectsWithTag("enemyPos");
        agent = GetComponent<NavMeshAgent>();
        agent.destination = pos[Random.Range(0, pos.Length)].transform.position;
	}
	
	void Update () {
        if(!agent.pathPending && agent.remainingDistance < 5)
        {
            agent.destination = pos[Random.Range(0, pos.Length)].transform.position;
        }
	}
}
