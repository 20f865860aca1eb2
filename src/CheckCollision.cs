/*
 * When this object's trigger meets a collider tagged civilianShootpoint, it stores Gangster1 as
 * the active mission and asks GameManager to show the next civilian. One second later it has
 * ControllersActiveScript reopen the mission from that stored value.
 */
using UnityEngine;

public class CheckCollision : MonoBehaviour {

		public ControllersActiveScript controllerActiveScript;
		public GameObject Civilians;
		GameObject[] anims;
		public GameManager gameManager;

	// Use this for initialization
	void Start () {
		controllerActiveScript = GameObject.Find ("All Mission Objects").GetComponent<ControllersActiveScript> ();

		if (GameObject.FindWithTag ("Civilian")) {
			Civilians = GameObject.FindWithTag ("Civilian");
			anims = new GameObject[Civilians.transform.childCount];

			for (int i = 0; i < anims.Length; i++) {
				anims [i] = Civilians.transform.GetChild (i).gameObject;
			}
		}

		gameManager = GameObject.Find ("GameManager").GetComponent<GameManager>();


	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "civilianShootpoint") {
			// This must be written before the delayed CheckToOpenMission runs, because that call
			// reads MissionActive to choose the controls.
			PlayerPrefs.SetString("MissionActive" ,"Gangster1");
			Invoke("callForControllerActive",1f);

			gameManager.ActiveCivilian();

		}
	}



	void callForControllerActive(){
	
		controllerActiveScript.CheckToOpenMission ();
	}

}
