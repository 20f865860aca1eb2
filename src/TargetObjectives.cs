using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the level's targets dealt with in GameConstants.civilianCount and shows them on the
/// objective dialog. The last one ends the mission as complete.
/// </summary>
public class TargetObjectives : MonoBehaviour {

	/* The number of targets in this level. */
	public int targets;

	static TargetObjectives instance;
	GameObject ObjectiveStrip;

	// Found in Awake, since ControllersActiveScript.Start already shows the dialog.
	void Awake () {
		instance = this;
		ObjectiveStrip = GameObject.Find ("ObjectiveDialog");
	}

	public void ShowObjectiveDialog(){
		ObjectiveStrip.transform.GetChild(0).GetComponent<Text>().text = "Targets : "+GameConstants.civilianCount+"/"+targets;
		ObjectiveStrip.GetComponent<Animation>().Play();
	}

	/* Called for each target dealt with; reaching the level's number ends the mission as the GameOver trigger does. */
	public static void updateCount(){
		GameConstants.civilianCount++;
		instance.ShowObjectiveDialog ();
		if (GameConstants.civilianCount == instance.targets) {
			GameConstants.missionEnd = true;
			PlayerPrefs.SetString ("GameOver","LevelComplete");
			Application.LoadLevel("GameOver");
		}
	}
}
