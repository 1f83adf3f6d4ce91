/*
 * Holds the inspector-chosen level. For c3 only, checkGameState counts objects tagged "enemies"
 * and prints a message when none remain.
 */
using UnityEngine;

public class levelManager : MonoBehaviour {
    public enum levels
    {
        c1,c2,c3,c4,c5
    }
    public levels currentLevel;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
    void checkGameState()
    {
        switch (currentLevel)
        {
            case levels.c3:
                {
                    // The tag searched here is "enemies", not the "Enemy" tag the other scripts
                    // use.
                    GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemies"); 
                    if (enemies.Length < 1)
                    {
                        print("Mission Complete Logic");
                       
                    }
                    break;
                }
        }
    }
}
