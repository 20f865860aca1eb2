using UnityEngine;

/// <summary>
/// Poses the sniper's arms: TouchDragSetting passes the arm value as the view turns.
/// </summary>
public class PlayerAnimationController : MonoBehaviour {

	public void setArmAnimation (float value) {
		GetComponent<Animator> ().SetFloat ("Arm", value);
	}
}
