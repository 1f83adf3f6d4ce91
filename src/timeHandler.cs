using UnityEngine;

public class timeHandler : MonoBehaviour {

	public float fmaxTime;

	public UILabel timelabel;
	// Use this for initialization
	void Start () {
		timelabel.gameObject.SetActive (false);
	}

	public void enableTimer(float totalTime){
		timelabel.gameObject.SetActive (true);
		fmaxTime = totalTime;
	}
	
	// Update is called once per frame
	void Update () {
		// The label's active state doubles as the timer's on flag; enableTimer shows it.
		if (timelabel.isActiveAndEnabled) {
			fmaxTime -= Time.deltaTime;  
		
			timelabel.text = ((int)fmaxTime).ToString ();
		
			// Truncation makes it 0 for the whole last second, e.g. at 0.7.
			int secondsLeft = (int)fmaxTime;
		
			// No failure is raised while timeScale is not 1, for example when paused.
			if ((secondsLeft == 0) && Time.timeScale == 1) {
				GameObject.Find (Constants.gamePlayHandlers).GetComponent<gameManager>().missionFailed("Time up");
				print("Hello");
			}
		}
	}
}
