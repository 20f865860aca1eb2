using UnityEngine;

/// <summary>
/// Drives the car along its forward from GameManager.vehicleAcceleration: 1 speeds it up to
/// topSpeed, -1 slows it and then backs it up to reverseSpeed, 0 lets it roll to a stop.
/// </summary>
public class VehicleControl : MonoBehaviour {

	public float speed;
	public float topSpeed = 20f;
	public float reverseSpeed = 5f;
	/* Speed gained or lost each second on the pedals. */
	public float acceleration = 5f;
	/* Speed lost each second with no pedal. */
	public float rolling = 2f;

	void Update () {
		float pedal = GameManager.vehicleAcceleration;
		if (pedal != 0) {
			speed = Mathf.Clamp (speed + pedal * acceleration * Time.deltaTime, -reverseSpeed, topSpeed);
		} else {
			speed -= Mathf.Clamp (speed, -rolling * Time.deltaTime, rolling * Time.deltaTime);
		}
		transform.position += transform.forward * speed * Time.deltaTime;
	}
}
