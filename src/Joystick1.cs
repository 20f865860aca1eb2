using UnityEngine;

/// <summary>
/// The on-screen stick, at its transform.position in screen pixels. currentPosX and currentPosY
/// give the offset of the touch that began within radius of it, over the radius and clamped to
/// length 1; both go back to 0 when that touch ends. With no touches the held left mouse button
/// works the same.
/// </summary>
public class Joystick1 : MonoBehaviour {

	public float currentPosX;
	public float currentPosY;
	/* Pixels from the centre to the rim. */
	public float radius = 80f;

	private int fingerId = -1;
	private bool mouseHeld;

	void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			if (touch.phase == TouchPhase.Began && fingerId == -1 && isInside (touch.position)) {
				fingerId = touch.fingerId;
			}
			if (touch.fingerId == fingerId) {
				bool ended = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
				setPosition (ended ? transform.position : (Vector3)touch.position);
				if (ended) {
					fingerId = -1;
				}
			}
		}
		if (Input.touchCount == 0) {
			mouseHeld = Input.GetMouseButton (0) && (mouseHeld || (Input.GetMouseButtonDown (0) && isInside (Input.mousePosition)));
			setPosition (mouseHeld ? Input.mousePosition : transform.position);
		}
	}

	bool isInside (Vector3 position) {
		return (position - transform.position).magnitude <= radius;
	}

	void setPosition (Vector3 position) {
		Vector3 offset = (position - transform.position) / radius;
		if (offset.magnitude > 1) {
			offset = offset.normalized;
		}
		currentPosX = offset.x;
		currentPosY = offset.y;
	}
}
