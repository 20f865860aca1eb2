/*
 * Each frame, while the static isPlayAnimation flag is true, turns the joystick's X and Y readings
 * into a Walk, Run or OnlyStay call on action.
 */
using UnityEngine;

public class CharacterAnimController : MonoBehaviour {

		public static bool isPlayAnimation =true;
		public Actions action;
		public Joystick1 joy;
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
				if (isPlayAnimation) {
						// Example: Y 0.3 with X 0.2 walks, Y 0.7 or X 0.8 runs, and Y 0.5 with X
						// 0.1 calls nothing.
						if (Mathf.Abs (joy.currentPosY) > 0f && Mathf.Abs (joy.currentPosY) < 0.5 && Mathf.Abs (joy.currentPosX) < 0.5) {
								action.Walk ();
						} else if (Mathf.Abs (joy.currentPosY) > 0.5 && Mathf.Abs (joy.currentPosY) < 1f) {
								action.Run ();
						} else if (Mathf.Abs (joy.currentPosY) > 0.5 || Mathf.Abs (joy.currentPosX) > 0.5) {
								action.Run ();
						}else if (Mathf.Abs (joy.currentPosX) == 0f && Mathf.Abs (joy.currentPosY) == 0f) {
								action.OnlyStay ();
						}
				}
		}
}
