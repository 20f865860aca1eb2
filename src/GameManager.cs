/*
 * Keeps the level's on-screen controls in gangsterControls and switches them on and off for each
 * mission when ControllersActiveScript asks. It also shows civilians one at a time by
 * GameConstants.civilianCount and disables one control while the joystick is off center. The
 * pause, resume, restart and home buttons work through Time.timeScale and scene loads, and the
 * press and release handlers set the static vehicleAcceleration. Start resets the shared
 * GameConstants mission values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
		public GameObject[] gangsterControls;
		/// <summary>
		/// Shared static value: 1 while race is held, -1 while brake is held, and 0 after either
		/// one is released.
		/// </summary>
		public static float vehicleAcceleration = 0;
		public Joystick1 joystick;
		public Image image;


		public GameObject pausedialog;
		int currentLevel;

		bool isPause;
		public GameObject Civilians;
		GameObject[] civilians;


		void Awake ()
		{
				ConsoliAds.Instance.HideBanner ();
		}

	// Use this for initialization
	void Start () {
				// The array must hold at least nine entries, since index 8 is used here.
				gangsterControls [8].SetActive (true);
		GameConstants.civilianCount = 0;
		GameConstants.gangsterTheftScene = false;
				GameConstants.missionEnd = false;
				currentLevel = PlayerPrefs.GetInt ("Level");

		pausedialog.SetActive (false);

		// The children of the first Civilian-tagged object become the list that ActiveCivilian
		// indexes.
		if (GameObject.FindWithTag ("Civilian")) {
			Civilians = GameObject.FindWithTag ("Civilian");
			
			civilians = new GameObject[Civilians.transform.childCount];
			
			for (int i = 0; i < civilians.Length; i++) {
				civilians [i] = Civilians.transform.GetChild (i).gameObject;
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		// Control 2 can be used only while both joystick axes read exactly zero. Otherwise it is
		// made non-interactable and shown with its pressed sprite.
		if (joystick.currentPosX == 0 && joystick.currentPosY == 0) {
			gangsterControls [2].GetComponent<Button> ().interactable = true;
			gangsterControls [2].GetComponent<Button> ().image.overrideSprite = null;
				} else {
			gangsterControls [2].GetComponent<Button> ().interactable = false;
			gangsterControls[2].GetComponent<Button>().image.overrideSprite = gangsterControls [2].GetComponent<Button>().spriteState.pressedSprite;

				}
	}


		///* Active Controls according To Miission object is active *///
		public void ControlsActiveAsNeed(string controlsneeded){
				// SimpleCar switches every entry off and then turns on index 6 alone. The other
				// cases turn entries on without clearing earlier ones, except that Gangster1 hides
				// index 6.
				if (controlsneeded == "Gangster") {
						gangsterControls [0].SetActive (true);
						FreehandControlActive ();
				} else if (controlsneeded == "SimpleCar") {
						goForControllers (6);
				} else if (controlsneeded == "Gangster1") {
						gangsterControls [0].SetActive (true);

			gangsterControls [8].SetActive (true);
						gangsterControls [3].SetActive (true);
						gangsterControls [6].SetActive (false);
				} else if (controlsneeded == "Gangster2") {
						gangsterControls [0].SetActive (true);
			gangsterControls [8].SetActive (true);
						gangsterControls [2].SetActive (true);
						gangsterControls [4].SetActive (true);
				} else if (controlsneeded == "PoliceChase") {
						gangsterControls [7].SetActive (true);
				}
		}


		/*** Active Controls for Miscellenous after Completing the One mission to movie to Second one **/

		public void FreehandControlActive(){
				gangsterControls [1].SetActive (true);
		}


		void goForControllers(int controlsActivenumber){
				for (int i =0; i < gangsterControls.Length; i++) {
						gangsterControls[i].SetActive(false);
				}
				gangsterControls [controlsActivenumber].SetActive (true);
		}


		/** Active Shoot Button For penetration when needed if false*/
		public void ActiveShootButton(){
				gangsterControls [2].gameObject.SetActive (true);
		}



		/* Active Civilian Sequentially after shooting preceeding one***/
		public void ActiveCivilian(){

		Debug.Log ("Civilian Count Const: "+GameConstants.civilianCount+" civilian length :"+civilians.Length);

				// Example: with three civilians, counts 0 to 2 show just that civilian, running
				// with its waypoint script on, and a count of 3 or more changes nothing. Civilians
				// must have been found in Start.
				if (GameConstants.civilianCount <= civilians.Length - 1) {

					for (int i = 0; i < civilians.Length; i++) {
						civilians [i].SetActive (false);
					}
					civilians [GameConstants.civilianCount].SetActive (true);
					civilians [GameConstants.civilianCount].GetComponent<Animator> ().SetBool ("Run", true);
					civilians [GameConstants.civilianCount].GetComponent<NavMeshTargetWaypoints> ().enabled = true;
				}
		}






	/*PAUSESECTION*/

		public void OnPauseButtonClick ()
		{		ConsoliAds.Instance.ShowInterstitial (4);
				pausetheGame ();
		}

		void pausetheGame ()
		{
				// A timeScale of 0 freezes physics and time-scaled motion while the pause dialog
				// is up, and resume, restart and home each set it back to 1.
				Time.timeScale = 0;
				isPause = true;
				pausedialog.SetActive (true);
		}


		public void OnResumeButtonClick ()
		{		
				resumetheGame ();

		}


		void resumetheGame ()
		{
				Time.timeScale = 1;
				isPause = false;
				pausedialog.SetActive (false);
		}

		/** while pausing the level and restart the level from the bottom without refreshing from top**/
		public void OnRestartButtonClick ()
		{
			// The time scale is set back before the load, because Time.timeScale carries over into
			// the reloaded scene.
			GameConstants.onRestart = true;

				Time.timeScale = 1;
		Application.LoadLevel ("GamePlay");
				

		}



		/*** To Back Home Page Click ***/
		public void OnHomeButtonClick ()
		{		
				GameConstants.returnFromPause = true;
				Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
		}



/////* Making Press Down Event For Controls and use this as per the requirement for vehicle *//
		public void RaceButtonDown ()
		{
				vehicleAcceleration = 1f;
		}
		
		public void RaceButtonUp ()
		{
				vehicleAcceleration = 0f;
		}
		
		public void BrakeButtonDown ()
		{
				vehicleAcceleration = -1f;
		}
		
		public void BrakeButtonUp ()
		{
				vehicleAcceleration = 0f;
		}
}
