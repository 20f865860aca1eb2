using UnityEngine;
public class GameConstants : MonoBehaviour
{
	
	public static bool returnFromPause ;
	public static bool gangsterTheftScene ;
	public static int civilianCount;
	public static bool missionEnd;
		public static bool onRestart = false;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update (){
	}

		/// <summary>
		/// Clears the per-mission state only; returnFromPause and onRestart are left as they are.
		/// </summary>
		public static void Reset ()
		{
			gangsterTheftScene = false;
			civilianCount = 0;
			missionEnd = false;
		}
}
