using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Turns drag input into view rotation and the arm pose. Touches on the fire or out buttons are not
/// tracked.
/// </summary>
public class TouchDragSetting : MonoBehaviour {

	public PlayerAnimationController playerAnimationController;

	/* This is a HUDCamera */
	public Camera hudCamera;
	/* This is a reference to the fire button. */
	public GameObject fireButton;
	/* This is a reference to the out button. */
	public GameObject outButton;
	/* The speed of the camera rotation. */
	public float speed = 10.0f; 
	/* Declaring a variable called fingerId and setting it to -1. */
	private int fingerId = -1;


	void Start () {
	}

	/* Checking if the user has touched the fire or out button. A touch that is not on one of these
	buttons is tracked by its finger id and rotates the camera while it moves. */
	void Update () {
		/* This is a for loop that is used to loop through all the touches. */
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			/* Creating a ray from the hudCamera to the screen point of the touch. */
			Ray ray = hudCamera.ScreenPointToRay(touch.position);
			/* Creating a variable called hit and storing the result of the raycast in it. */
			RaycastHit hit;
			/* Checking that the user has not touched the fire or out button. */
			if(!Physics.Raycast(ray,out hit) || (hit.collider.gameObject != fireButton && hit.collider.gameObject != outButton))
			{
				/* Tracking the touch on the screen. While it moves, the camera will rotate. */
				if (touch.phase == TouchPhase.Began) {
					fingerId = touch.fingerId;
				}
				if (touch.phase == TouchPhase.Moved && fingerId == touch.fingerId ) {
					cameraRotation (touch.deltaPosition);
				}
				if (touch.phase == TouchPhase.Ended) {
					fingerId = -1;
				}
			}
		}
	}
		/* This is a function that is used to rotate the camera. */
	void cameraRotation (Vector2 deltaPosition)
	{
		// A vertical drag pitches the view and a horizontal drag yaws it, scaled by speed and
		// frame time.
		transform.Rotate(new Vector3(-deltaPosition.y,deltaPosition.x,0) * speed * Time.deltaTime, Space.Self);
		// The clamp and arm update run only when the roll has drifted from 0.
		if (transform.localEulerAngles.z != 0){
			Vector3 localAngles = transform.localEulerAngles;
			// Euler angles read back in 0 to 360, so yaw stays between 140 and 180 degrees.
			localAngles.y = Mathf.Clamp (localAngles.y, 140f, 180f);
			if (localAngles.x > 4.1f)
				localAngles.x = 4.10f;  //limit the player
			if (localAngles.x < 3.5f)
				localAngles.x = 3.5f;  //limit the player
			localAngles.z = 0;
			// At yaw 140 this gives 1 - 80/80 = 0, and at yaw 180 it gives 1 - 40/80 = 0.5. The
			// arm value therefore stays between 0 and 0.5.
			float armAnimationValue = 1.0f - (220f - localAngles.y) / 80f;
			playerAnimationController.setArmAnimation (armAnimationValue);
			transform.localEulerAngles = localAngles;
		}
	}
}
