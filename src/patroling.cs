/*
 * Sends the NavMeshAgent to random objects tagged PointsTag, logging their count and names at
 * start, and picks another once the path leaves under 1 unit.
 */
using UnityEngine;

public class patroling : MonoBehaviour {

	// Use this for initialization
    public float speed;
    GameObject[] patrolingPoints;
    NavMeshAgent agent;
    public string PointsTag;

	void Start () {
        patrolingPoints = GameObject.FindGameObjectsWithTag(PointsTag);
        Debug.Log("Total Points : " + patrolingPoints.Length);
        foreach (GameObject g in patrolingPoints)
        {
            Debug.Log("Name : " + g.name);
        }
        
        agent = GetComponent<NavMeshAgent>();
        // Integer Random.Range excludes its maximum, so any index from 0 to Length-1 can come up,
        // including the point just reached.
        agent.destination = patrolingPoints[Random.Range(0, patrolingPoints.Length)].transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        if (!agent.pathPending && agent.remainingDistance < 1)
        {
            agent.destination = patrolingPoints[Random.Range(0, patrolingPoints.Length)].transform.position;
        }
	}
}
