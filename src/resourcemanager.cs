/*
 * Spawns each level's characters and starts its countdown. Each public loadLevel method
 * instantiates prefabs at named scene objects, tagged points or fixed coordinates. The prefabs
 * come either from the inspector or from Resources. Each spawned character is marked as a target
 * through its deathhandling component, and most levels start the timer on the gameplay handlers
 * object. makeSoliders and makeZombie are shared spawners. Start must run before loadLevelC3,
 * which reads the spawn points cached there.
 */
using UnityEngine;

public class resourcemanager : MonoBehaviour {

	/// <summary>
	/// Prefabs set in the inspector; several levels load theirs from Resources by path instead.
	/// </summary>
	public GameObject c1Resources,saraFinn, saraFinnEnemy, blackWithBC, terroristWithBag, yellowSuit, prisoner, robber;
	/// <summary>
	/// Indexed directly: C2 reads element 1 and W5 reads elements 0 and 1, so those levels need at
	/// least two entries.
	/// </summary>
	public GameObject[] trainDoors;
	/// <summary>
	/// Only element 0 is read, by W1.
	/// </summary>
	public GameObject[] spwningPoints;
	/// <summary>
	/// Filled in Start by tag; C3 reads elements 0 to 2, so it needs at least three.
	/// </summary>
	private GameObject[] saraFinnEnemiesSpawn;
	/// <summary>
	/// Replaced by makeSoliders on every loop pass, so any inspector value is overwritten.
	/// </summary>
	public GameObject[] SpawnPoints;

	void Start(){
		saraFinnEnemiesSpawn = GameObject.FindGameObjectsWithTag("saraFinEnemiesSpawn");
	}

	#region all levels
	public void loadLevelC1(){
		Debug.Log("Load C1 called");
		// Spawned at a fixed world position, then its patroling component is pointed at the
		// roofPoints tag.
		GameObject helicopter = (GameObject)Instantiate(c1Resources, new Vector3(70,8,76),Quaternion.identity);
		makeTarget(helicopter);
		helicopter.GetComponent<patroling>().PointsTag="roofPoints";
		setTimer(40);
	}

	public void loadLevelC2(){

		GameObject AgentWithBC = (GameObject)Instantiate(Resources.Load("Characters/blackSuitAndBC"),trainDoors[1].transform.position,Quaternion.identity);
		AgentWithBC.GetComponent<Animator>().runtimeAnimatorController = Instantiate(Resources.Load("AnimatorController/Idle",typeof(RuntimeAnimatorController))) as RuntimeAnimatorController;
		// The agent is parented to the train door so it moves with the train. Its destination
		// script and NavMeshAgent are disabled, and the agent is then destroyed, so only the
		// parent moves it.
		AgentWithBC.GetComponent<reachingToDestination> ().enabled = false;
		AgentWithBC.GetComponent<NavMeshAgent> ().enabled = false;
		AgentWithBC.transform.localScale = new Vector3(1,1,1);
		AgentWithBC.transform.parent = trainDoors[1].transform;
		Destroy(AgentWithBC.GetComponent<NavMeshAgent>());
		makeTarget(AgentWithBC);
		AgentWithBC.tag = "Enemy";
		EnableTrainsMovement();
		setTimer(40);
	}

	public void loadLevelC3(){
		// This instance is not marked as a target, unlike the three enemies below.
		GameObject saraFin = (GameObject)Instantiate(saraFinn,GameObject.Find("saraFinnSpawn").transform.position,Quaternion.identity);


		GameObject saraFinnE = (GameObject)Instantiate(saraFinnEnemy,saraFinnEnemiesSpawn[0].transform.position,Quaternion.identity);
		makeTarget(saraFinnE);

		GameObject saraFinnE1 = (GameObject)Instantiate(saraFinnEnemy,saraFinnEnemiesSpawn[1].transform.position,Quaternion.identity);
		makeTarget(saraFinnE1);

		GameObject saraFinnE2 = (GameObject)Instantiate(saraFinnEnemy,saraFinnEnemiesSpawn[2].transform.position,Quaternion.identity);
		makeTarget(saraFinnE2);
		setTimer(40);
	}

	public void loadLevelC4(){
		// Spawns nothing; only a 60-second timer starts.
		setTimer(60);
		print("Resources of C4 Loaded");
	}

	public void loadLevelC5(){

	}

	public void loadLevelC6(){
		// Three marines at four times scale, speed 2, spawned on points tagged pat.
		makeSoliders(4,3, 2.0f,"pat");
		setTimer(40);
		print("Resources of C6 Loaded");
	}

	public void loadLevelC7(){
		// makeZombie already sets a 40-second timer; this call then replaces it, since enableTimer
		// overwrites the remaining time, so C7 runs on 20 seconds.
		makeZombie ("patpoint1");
		setTimer(20);
	}

	public void loadLevelC8(){
		// Each makeZombie sets 40 seconds, and the final setTimer leaves 20.
		makeZombie("patpoint1");
		makeZombie("patpoint2");
		setTimer(20);
	}
	
	public void loadLevelC9(){
		makeZombie("patpoint1");
		makeZombie("patpoint2");
		makeZombie("patpoint3");
		setTimer(30);
	}

	public void loadLevelw1(){
		GameObject AgentWithBC = (GameObject)Instantiate(blackWithBC,spwningPoints[0].transform.position,Quaternion.identity);
		makeTarget(AgentWithBC);
		print("Resources of W1 Loaded");
	}

	public void loadLevelw2(){
		// Cube5 is looked up by name; if it is missing, Find returns null and the position access
		// throws.
		GameObject terrorist = (GameObject)Instantiate(terroristWithBag,GameObject.Find("Cube5").transform.position,Quaternion.identity);
		makeTarget(terrorist);
		print("Resources of W2 Loaded");
	}

	public void loadLevelw3(){
		GameObject agentInYellowSuit = (GameObject)Instantiate(yellowSuit,new Vector3(92,-24,-63),Quaternion.identity);
		makeTarget(agentInYellowSuit);
		print("Resources of W3 Loaded");
	}

	public void loadLevelw4(){
		// No timer is set for this level.
		makePrisoners(3);
		print("Resources of W4 Loaded");
	}

	public void loadLevelw5(){
		// Both robbers are parented to train doors, so they ride along once EnableTrainsMovement
		// turns the train scripts on.
		GameObject robber1 = (GameObject)Instantiate(robber,trainDoors[0].transform.position,Quaternion.identity);
		robber1.transform.parent = trainDoors[0].transform;

		GameObject robber2 = (GameObject)Instantiate(robber,trainDoors[1].transform.position,Quaternion.identity);
		robber2.transform.parent = trainDoors[1].transform;
		
		makeTarget(robber1);
		makeTarget(robber2);
		EnableTrainsMovement();
		print(Time.timeScale);
		print("Resources of W5 Loaded");
	}

	public void loadLevelw6(){
		GameObject girl = (GameObject)Instantiate(Resources.Load("Characters/girlHP"),
					GameObject.Find("Cube7").transform.position,Quaternion.identity);
		makeTarget(girl);
		// The girl heads for the object named Cube8 while a 10-second timer runs.
		girl.GetComponent<reachingToDestination>().destination = "Cube8";
		setTimer(10);
		print("Timer set to 10");
		print("Resources of W6 Loaded");
	}

	public void loadLevelw7(){	
		print("Resources of W7 Loaded");
		makeSoliders(3,8, 2.0f,"pat");
		setTimer(60);
	}

	public void loadLevelw8(){	
		print("Resources of W8 Loaded");
		makeSoliders(3,8, 2.0f,"pat");
		setTimer(50);
	}

	public void loadLevelw9(){	
		print("Resources of W9 Loaded");
		makeSoliders(4,5, 2.0f,"pat");
		setTimer(40);
	}

	public void loadLevelw10(){	
		print("Resources of W10 Loaded");
		makeSoliders(4,5, 2.0f,"pat");
		setTimer(30);
	}
	public void loadLevelw11(){	
		print("Resources of W11 Loaded");
		makeSoliders(1,5, 2.0f,"pat");
		setTimer(25);
	}
	
	public void loadLevelw12(){	
		print("Resources of W12 Loaded");
		makeSoliders(1,5, 2.0f,"pat");
		setTimer(25);
	}
	
	public void loadLevelw13(){	
		print("Resources of W13 Loaded");
		makeSoliders(4,5, 2.0f,"pat");
		setTimer(20);
	}
	
	public void loadLevelw14(){	
		print("Resources of W14 Loaded");
		makeSoliders(3,5, 2.0f,"pat");
		setTimer(20);
	}
	#endregion

	#region Make People
	/// <summary>
	/// Spawner i is found by name (prisonerSpawn0, prisonerSpawn1, and so on), so spawners 0 to
	/// no-1 must exist. The integer Random.Range excludes its maximum, so each prisoner is shifted
	/// 10 to 29 units on x and given speed 3 to 7.
	/// </summary>
	void makePrisoners(int no){
		for (int i=0; i< no; i++) {
			GameObject pointSpawner =  GameObject.Find ("prisonerSpawn" + i);
			Vector3 temp = pointSpawner.transform.position;
			GameObject prisoner1 = (GameObject)Instantiate (prisoner, new Vector3 (temp.x+Random.Range(10,30), temp.y, temp.z), Quaternion.identity);
			prisoner1.GetComponent<NavMeshAgent>().speed = Random.Range (3, 8);
			makeTarget(prisoner1);
		}
	}

	/// <summary>
	/// GetComponent returns null for a character without deathhandling, and the assignment then
	/// throws a NullReferenceException.
	/// </summary>
	void makeTarget(GameObject go){
		go.GetComponent<deathhandling> ().type = deathhandling.personType.target;
	}

	void makeWalking(GameObject go){

	}

	/// <summary>
	/// Turns on trainScript for each object tagged train that has one; objects without it are
	/// skipped.
	/// </summary>
	public void EnableTrainsMovement(){
		GameObject[] trains = GameObject.FindGameObjectsWithTag (Tags.train);
		if (trains.Length > 0) {
			foreach (GameObject train in trains) {
				if (train.GetComponent<trainScript>()){
					train.GetComponent<trainScript>().enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// One FatZombie at the named point, turned 180 degrees on y. It walks to patpoint6 at speed 2,
	/// and after an alert it goes to patpoint9 at speed 3.
	/// </summary>
	public void makeZombie (string instPoint){
		GameObject zombiePref = (GameObject)Resources.Load("Characters/FatZombie");
		GameObject zombie = (GameObject)Instantiate(zombiePref,GameObject.Find(instPoint).transform.position,Quaternion.Euler(0,180,0));
		zombie.GetComponent<movementAI> ().destination = GameObject.Find ("patpoint6").transform.position;
		zombie.GetComponent<movementAI> ().destinationAfterAlrt = GameObject.Find ("patpoint9").transform.position;
		zombie.GetComponent<movementAI> ().speedBeforeAlert = 2;
		zombie.GetComponent<movementAI> ().speedAfterAlert = 3;
		setTimer(40);
	}
	#endregion

	#region Solider Creation

	/// <summary>
	/// size is a uniform scale and no is the count. Each marine spawns at a random object tagged
	/// patrolingTag, while its patroling points are set to the tag pat.
	/// </summary>
	public void makeSoliders(int size, int no, float speed, string patrolingTag){
		for (int i = 0; i < no; i++) {
			// Re-queried each pass; Random.Range(0, Length) picks any index from 0 to Length-1,
			// and an empty result leaves index 0 out of range.
			SpawnPoints = GameObject.FindGameObjectsWithTag(patrolingTag);
			GameObject marine = (GameObject)Instantiate(Resources.Load("Characters/lowPolyMarine"),SpawnPoints[Random.Range(0,SpawnPoints.Length)].transform.position,Quaternion.identity);
			marine.GetComponent<Animator>().runtimeAnimatorController = Instantiate(Resources.Load("AnimatorController/walk",typeof(RuntimeAnimatorController))) as RuntimeAnimatorController;
			marine.transform.localScale = new Vector3 (size, size, size);
			makeTarget(marine);
			marine.tag = "Enemy";
			marine.GetComponent<NavMeshAgent> ().speed = speed;
			if(marine.GetComponent<patroling>()){
				marine.GetComponent<patroling>().PointsTag="pat";
			}
		}
	}

	#endregion

	#region Helpers
	/// <summary>
	/// Looks up the timeHandler on every call; enableTimer replaces any time still remaining.
	/// </summary>
	void setTimer(float t){
		GameObject.Find(Constants.gamePlayHandlers).GetComponent<timeHandler>().enableTimer(t);
	}

	void assignPlayerPosition(string name){
		GameObject posToAssign = GameObject.Find (name);
		GameObject player = GameObject.Find ("myPlayer");
	}
	#endregion
}
