using UnityEngine;
using UnityEngine.UI;

public class CollisionEnter : MonoBehaviour {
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

		// GameOverPoints is optional here; activeEndpoint relies on this array being filled before
		// an Alarm trigger arrives.
		if (GameObject.Find ("GameOverPoints")) {
			GameOverPoints = GameObject.Find ("GameOverPoints");

			gameOverpoints = new GameObject[GameOverPoints.transform.childCount];

			for (int i = 0; i < gameOverpoints.Length; i++) {
				gameOverpoints [i] = GameOverPoints.transform.GetChild (i).gameObject;
			}
		}

		ObjectiveStrip = GameObject.Find ("ObjectiveDialog");
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	///* Call Service On Collision*///
	void OnCollisionEnter(Collision Col){
		Debug.Log ("Collision With : "+Col.gameObject.tag);
		if (Col.gameObject.tag == "Gangster") {

			/*** Play Audio Sounds***/
			adsource = this.transform.gameObject.GetComponent<AudioSource> ();
			if (!adsource) {
				adsource = this.transform.gameObject.AddComponent<AudioSource> ();
			} 
			adsource.PlayOneShot ((AudioClip)Resources.Load ("Sounds/LowCrash 1"));


			/*** Add RigidBody On Collider**/
			if (!this.transform.gameObject.GetComponent<Rigidbody>()) {
				this.transform.gameObject.AddComponent<Rigidbody>();
			}


				/* Call For Change Over for Next Objective*/
				if (!calledForGameManager) {
					calledForGameManager = true;
					Invoke ("callforNextObjective", 1f);
				}



		}

	
	}




	///* Collision With Only trigger*///
	void OnTriggerEnter(Collider collider){
		Debug.Log ("On Trigger Enter "+collider.gameObject.name);

		/*** Back to Mission After Enemies hitting from behind of the car**/
		if (collider.tag == "Gangster") {
				// Touching a gangster hides this object, counts it towards the objectives and
				// shows the freehand controls.
				this.transform.gameObject.SetActive (false);
				TargetObjectives.updateCount();
				gameManager.FreehandControlActive();

		} 
		/***  Back to Mission After Enemies Seizing the car**/
		if(collider.gameObject.tag == "car"){

				this.transform.gameObject.SetActive(false);
				TargetObjectives.updateCount();
		}

		/**Active In Car Theft Animation if Player Come and Touch the Car To Active**/
		if (collider.tag == "CarTheftPoint") {
			// Only the first child of the CarForBroken object is enabled; that object must exist
			// when this point is touched.
			GameObject.FindWithTag("CarForBroken").transform.GetChild(0).gameObject.SetActive(true);
		}


		/** Deactive EndPoint and Active Another EndPoint for Next Chase Mission , Also CAll For Tasks **/
		if (collider.tag == "Alarm") {
			showObjectiveDialog();
			activeEndpoint();
		}

			/*Call Game Over Screen and Old Scene Stops*/
		if (collider.tag == "GameOver") {
			// The trigger is deactivated first so it cannot fire again before the GameOver scene
			// loads; missionEnd and the stored GameOver flag are set before the load.
			collider.gameObject.SetActive(false);
			GameConstants.missionEnd = true;
			PlayerPrefs.SetString ("GameOver","GameOver");
				Application.LoadLevel("GameOver");
		}

	}


	/*** Come Back From previous Mission After Crashing Someone and going to next Objective of Seizing 2 enemies at a time **/
	void callforNextObjective(){
		PlayerPrefs.SetString ("MissionActive", "SimpleCar");
		controllerActiveScript.CheckToOpenMission ();
		if (GameObject.FindWithTag ("CarForBroken")) {
			GameObject.FindWithTag ("CarForBroken").SetActive(false);
		}
		GameConstants.gangsterTheftScene = true;
		controllerActiveScript.ActiveCarScriptsRuntime ();
	}


	/*** Show car Alarm Dialog When Gangster Escape In Bike in  2 and 4 cases */
	void showObjectiveDialog(){
		ObjectiveStrip.transform.GetChild(0).GetComponent<Text>().text = "You have Shorten the Time...\n Shoot The Enemy Quickly";
		ObjectiveStrip.GetComponent<Animation>().Play();
	}


	/*** Active EndPoint IN case 2 and 4***/
	void activeEndpoint(){

		// civilianCount indexes the GameOverPoints children, so it must stay below their count;
		// for example, count 2 activates the third end point.
		gameOverpoints [GameConstants.civilianCount].SetActive (true);
	}


}
