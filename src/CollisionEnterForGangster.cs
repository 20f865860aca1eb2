/*
 * Watches this object's trigger contacts. An Alarm collider shows a shorten-the-time objective
 * message and switches on an end point chosen by the shared civilian count. A GameOver collider
 * marks the mission ended and loads the GameOver scene. Start gathers the children of the
 * GameOverPoints object into an array, so that object must exist when Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionEnterForGangster : MonoBehaviour {

		public GameManager gameManager;
		AudioSource adsource;
		public ControllersActiveScript controllerActiveScript;
		bool calledForGameManager;

		public GameObject ObjectiveStrip;
		public GameObject GameOverPoints;
		GameObject[] gameOverpoints;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();
		controllerActiveScript = GameObject.Find ("All Mission Objects").GetComponent<ControllersActiveScript> ();

		GameOverPoints = GameObject.Find ("GameOverPoints");
		gameOverpoints = new GameObject[GameOverPoints.transform.childCount];

		for (int i = 0; i < gameOverpoints.Length; i++) {
			gameOverpoints [i] = GameOverPoints.transform.GetChild (i).gameObject;
			}

		ObjectiveStrip = GameObject.Find ("ObjectiveDialog");

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider collider){
		Debug.Log ("On Trigger Enter "+collider.gameObject.name);

		/* Active EndPoint and Call For Next Task */
		if (collider.tag == "Alarm") {
			// The dialog is looked up by name in Start and may be absent, but the end point is
			// switched on either way.
			if (ObjectiveStrip) {
				showObjectiveDialog ();
			}
			activeEndpoint();
		}

		/*Call Game Over Screen to older Sceen Stops*/
		if (collider.tag == "GameOver") {
			collider.gameObject.SetActive(false);
			GameConstants.missionEnd = true;
			PlayerPrefs.SetString ("GameOver","GameOver");
			Application.LoadLevel("GameOver");
		}
	}

	void callforNextObjective(){
		// Stores SimpleCar, reopens the mission from it, hides the first CarForBroken-tagged
		// object if there is one, and sets gangsterTheftScene before switching the car back on.
		PlayerPrefs.SetString ("MissionActive", "SimpleCar");
		controllerActiveScript.CheckToOpenMission ();
		if (GameObject.FindWithTag ("CarForBroken")) {
			GameObject.FindWithTag ("CarForBroken").SetActive(false);
		}
		GameConstants.gangsterTheftScene = true;
		controllerActiveScript.ActiveCarScriptsRuntime ();
	}


	void showObjectiveDialog(){
		ObjectiveStrip.transform.GetChild(0).GetComponent<Text>().text = "You have Shorten the Time...\n Shoot The Enemy Quickly";
		ObjectiveStrip.GetComponent<Animation>().Play();
	}

	void activeEndpoint(){

		// GameConstants.civilianCount picks the child by index, so a count of 1 switches on the
		// second child. The count must be less than the number of children.
		gameOverpoints [GameConstants.civilianCount].SetActive (true);
	}

}
