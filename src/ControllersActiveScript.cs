/*
 * Chooses which mission setup is live from the MissionActive string in PlayerPrefs. Start reads
 * the saved Level and writes that level's first mission into MissionActive, then calls
 * CheckToOpenMission. That call switches on one entry of particularMissionOn, asks GameManager for
 * the matching controls, moves the ContractKiller object or the car to a start point for the
 * level, and shows an objective message. Other scripts write MissionActive and call
 * CheckToOpenMission again to change missions during a level.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;
using UnityEngine.UI;

public class ControllersActiveScript : MonoBehaviour {
		/// <summary>
		/// Indexed by mission kind: 0 for the gangster missions, 1 for SimpleCar and 2 for
		/// PoliceChase.
		/// </summary>
		public GameObject[] particularMissionOn;
		public GameManager gameManager;

		string missionactive;
		public GameObject car;
		int currentlevel;

		public TargetObjectives tObjectives;

		/* Place To Move Between two Mission directly*/
		public GameObject[] StartingPointsForGangster;
		public GameObject[] StartingPointsForCar;

		public GameObject ObjectiveStrip;

	// Use this for initialization
	void Start () {
		// LevelManager must exist with a TargetObjectives component, since every mission branch
		// except Gangster1 calls it.
		tObjectives = GameObject.Find ("LevelManager").GetComponent<TargetObjectives> ();
		/** After Completed First Mission Objectives of Gangsters To Shoot */
		currentlevel = PlayerPrefs.GetInt ("Level");
				// Runs before CheckToOpenMission, so the mission that opens is the level's first
				// one.
				checkAtFirstMission (currentlevel);


		CheckToOpenMission ();
		ActiveCarScriptsRuntime ();

		ObjectiveStrip = GameObject.Find ("ObjectiveDialog");
	}

	// Update is called once per frame
	void Update () {
	
	}

	///* Check and Open Mission To Play*///
	public void CheckToOpenMission(){
		// An empty or unknown string matches no branch and leaves all controls as they were.
		missionactive = PlayerPrefs.GetString ("MissionActive");
		Debug.Log ("Mission Active :"+missionactive);
		if (missionactive == "Gangster") {
			goForControllers(0);
			gameManager.ControlsActiveAsNeed("Gangster");
			tObjectives.ShowObjectiveDialog();
			checkStartingPoint();
		}else if(missionactive == "SimpleCar"){
			goForControllers(1);
			gameManager.ControlsActiveAsNeed("SimpleCar");
			checkStartingPointForCar();
			Debug.Log ("In Simple");
			tObjectives.ShowObjectiveDialog();
		}else if(missionactive == "Gangster1"){
			goForControllers(0);
			gameManager.ControlsActiveAsNeed("Gangster1");
			checkStartingPoint();
			// Gangster1 shows this class's own follow-and-shoot message instead of the
			// TargetObjectives dialog.
			showObjectiveDialog();
		}else if(missionactive == "Gangster2"){
			goForControllers(0);
			gameManager.ControlsActiveAsNeed("Gangster2");
			checkStartingPoint();
			tObjectives.ShowObjectiveDialog();
		}else if(missionactive == "PoliceChase"){
			goForControllers(2);
			gameManager.ControlsActiveAsNeed("PoliceChase");
			tObjectives.ShowObjectiveDialog();
		}
	}


	void goForControllers(int missionActiveNumber){
		for (int i =0; i < particularMissionOn.Length; i++) {
			particularMissionOn[i].SetActive(false);
		}
		// Because every entry is switched off first, the given index ends up as the only active
		// mission object.
		particularMissionOn [missionActiveNumber].SetActive (true);
	}

	public void ActiveCarScriptsRuntime(){
		// Both branches set the same three things, so the Rigidbody physics, the VehicleControl
		// script and the first child's MeshCollider are switched on whatever gangsterTheftScene
		// holds.
		if (!GameConstants.gangsterTheftScene) {
			car.GetComponent<Rigidbody>().isKinematic = false;
			car.GetComponent<VehicleControl>().enabled = true;
			car.transform.GetChild(0).GetComponent<MeshCollider>().enabled = true;
		}else{
			car.GetComponent<Rigidbody>().isKinematic = false;
			car.GetComponent<VehicleControl>().enabled = true;
			car.transform.GetChild(0).GetComponent<MeshCollider>().enabled = true;
		}
	}



///** Used For directlt After Complete One level To move against Same level*//
	void checkStartingPoint(){
		GameObject pointForGangster = GameObject.Find ("ContractKiller");
		currentlevel = PlayerPrefs.GetInt ("Level");
		// Level maps to a point index: levels 1 to 5 use 0 to 4, level 6 uses 3, levels 7 and 8
		// use 4, and level 9 uses 5. Any other level leaves the character where it is.
		switch (currentlevel) {
		case 1:
			pointForGangster.transform.position = StartingPointsForGangster[0].transform.position;
			pointForGangster.transform.rotation = StartingPointsForGangster[0].transform.rotation;
			break;
		case 2:
			pointForGangster.transform.position = StartingPointsForGangster[1].transform.position;
			pointForGangster.transform.rotation = StartingPointsForGangster[1].transform.rotation;
			break;
		case 3:
			pointForGangster.transform.position = StartingPointsForGangster[2].transform.position;
			pointForGangster.transform.rotation = StartingPointsForGangster[2].transform.rotation;
			break;
		case 4:
			pointForGangster.transform.position = StartingPointsForGangster[3].transform.position;
			pointForGangster.transform.rotation = StartingPointsForGangster[3].transform.rotation;
			break;
		case 5:
			pointForGangster.transform.position = StartingPointsForGangster[4].transform.position;
			pointForGangster.transform.rotation = StartingPointsForGangster[4].transform.rotation;
			break;
		case 6:		
			pointForGangster.transform.position = StartingPointsForGangster[3].transform.position;
			pointForGangster.transform.rotation = StartingPointsForGangster[3].transform.rotation;
			break;
		case 7:		
			pointForGangster.transform.position = StartingPointsForGangster[4].transform.position;
			pointForGangster.transform.rotation = StartingPointsForGangster[4].transform.rotation;
			break;
		case 8:	
			pointForGangster.transform.position = StartingPointsForGangster[4].transform.position;
			pointForGangster.transform.rotation = StartingPointsForGangster[4].transform.rotation;
			break;

		case 9:
			pointForGangster.transform.position = StartingPointsForGangster[5].transform.position;
			pointForGangster.transform.rotation = StartingPointsForGangster[5].transform.rotation;
			break;
		case 10:
			// Level 10 reads index 9, so the array needs at least ten entries for this level.
			pointForGangster.transform.position = StartingPointsForGangster[9].transform.position;
			pointForGangster.transform.rotation = StartingPointsForGangster[9].transform.rotation;
			break;
		}
	}


	/*** StartingPoint for Car Chase Mission when automatically load without refreshing once completed the Level ***/
	void checkStartingPointForCar(){
		currentlevel = PlayerPrefs.GetInt ("Level");
		// Only levels 2, 4, 7 and 9 move the car, and these are exactly the levels whose first
		// mission is SimpleCar.
		switch (currentlevel) {
		case 2:
			car.transform.localPosition = StartingPointsForCar[0].transform.position;
			car.transform.localRotation = StartingPointsForCar[0].transform.rotation;
			break;
		case 4:
			car.transform.localPosition = StartingPointsForCar[1].transform.position;
			car.transform.localRotation = StartingPointsForCar[1].transform.rotation;
			break;
		case 7:
			car.transform.localPosition = StartingPointsForCar[2].transform.position;
			car.transform.localRotation = StartingPointsForCar[2].transform.rotation;
			break;
		case 9:
			car.transform.localPosition = StartingPointsForCar[3].transform.position;
			car.transform.localRotation = StartingPointsForCar[3].transform.rotation;
			break;
		}
	}

///** USed To set First Mission **//
				 static void checkAtFirstMission(int currentlevel){
			// Level 1 starts Gangster, levels 2, 4, 7 and 9 start SimpleCar, and levels 3, 5, 6, 8
			// and 10 start PoliceChase. Any other level keeps whatever MissionActive already held.
			switch (currentlevel) {
			case 1:
			
						PlayerPrefs.SetString ("MissionActive", "Gangster");
			
						break;
			case 2:
			
						PlayerPrefs.SetString ("MissionActive", "SimpleCar");
			
						break;
			case 3:

						PlayerPrefs.SetString ("MissionActive", "PoliceChase");

						break;
			case 4:

						PlayerPrefs.SetString ("MissionActive", "SimpleCar");

						break;
			case 5:

						PlayerPrefs.SetString ("MissionActive", "PoliceChase");
			
						break;
			case 6:

						PlayerPrefs.SetString ("MissionActive", "PoliceChase");

						break;

			case 7:
			
						PlayerPrefs.SetString ("MissionActive", "SimpleCar");

						break;
			case 8:
			
						PlayerPrefs.SetString ("MissionActive", "PoliceChase");
					 
						break;
			case 9:
			
						PlayerPrefs.SetString ("MissionActive", "SimpleCar");
				
						break;
			case 10:
			
						PlayerPrefs.SetString ("MissionActive", "PoliceChase");
				
						break;
			}
	
				}



	void showObjectiveDialog(){
		// Needs a Text on the first child and an Animation on the dialog, and ObjectiveStrip must
		// already be assigned when Gangster1 opens.
		ObjectiveStrip.transform.GetChild(0).GetComponent<Text>().text = "Follow And Shoot the Enemy";
		ObjectiveStrip.GetComponent<Animation>().Play();
	}

}
