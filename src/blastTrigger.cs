/*
 * When a collider whose root object is tagged "Enemy" enters this trigger, it spawns two particle
 * effects here and destroys that root object; two seconds later it reports a failed mission
 * through the gameManager found by Constants.gamePlayHandlers.
 */
using UnityEngine;

public class blastTrigger : MonoBehaviour {

    void Start () {
	
	}
    void OnTriggerEnter(Collider col)
    {
        Debug.Log("Trigger Entered : " + col.transform.name);
       
        if(col.transform.root.tag == "Enemy")
        {
            Instantiate(Resources.Load("Particles/bumbBlast"), transform.position, Quaternion.identity);
            Instantiate(Resources.Load("Particles/BloodShed"), transform.position, Quaternion.identity);
            Destroy(col.transform.root.gameObject);
            Invoke("gameOver", 2f);
        }
        
    }
    void gameOver()
    {
        GameObject.Find(Constants.gamePlayHandlers).GetComponent<gameManager>().missionFailed("many Innocent lives lost in Bomb Blast");
    }
       
}
