/*
 * Sends Alert to every object tagged Enemy on the first AlertEnemies call only; later calls do
 * nothing until Start resets the flag.
 */
using UnityEngine;

public class alertEnemies : MonoBehaviour {
	bool enemiesAlert;
	// Use this for initialization
	void Start () {
		enemiesAlert = false;
	}

	public void AlertEnemies(){
		if (!enemiesAlert) {
			enemiesAlert = true;
			GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
			if (enemies.Length > 0) {
				foreach(GameObject enmy in enemies){
					enmy.SendMessage ("Alert",SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
}
