/*
 * Holds inspector references to the menu, mission result and pause panels.
 */
using UnityEngine;

public class allObjects : MonoBehaviour {
	public GameObject mainMenuPanel;
	public GameObject missionCompletePanel;
	public GameObject missionFailedPanel;
	public GameObject pauseMenuPanel;


}
