/*
 * Switches on this object's ThirdPersonUserControl a tenth of a second after Start, so player
 * input stays off until then.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class EnablePlayerControl : MonoBehaviour {

		ThirdPersonUserControl thirdPersonUserControl;
	// Use this for initialization
	void Start () {
			thirdPersonUserControl = this.GetComponent<ThirdPersonUserControl> ();

			Invoke("enableUserControls",0.1f);
	}


	void enableUserControls(){
			thirdPersonUserControl.enabled = true;
	}


}
