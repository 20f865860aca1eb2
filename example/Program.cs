// The host's part: plays the GamePlay scene from typed commands, turning them into the touches,
// button clicks and physics events that a player's device and Unity would deliver.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// At 1/60 s per frame, "wait 0.5" rounds 0.5 / (1/60) to 30 frames.
	/// </summary>
	const float FrameLength = 1 / 60f;

	public static void Main ()
	{
		// Only a builder is registered here; the scene stays empty until a level command loads it.
		GamePlayScene.Register ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	/* Runs one command and then, but for wait, one frame; a wrong command prints one line. */
	public static void Run (string line)
	{
		// Empty entries are removed, so repeated spaces are harmless. A blank line does nothing
		// and runs no frame.
		string[] a = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0)
			return;
		try {
			switch (a [0]) {
			case "platform":
				Application.platform = a [1] == "editor" ? RuntimePlatform.OSXEditor : a [1] == "device" ? RuntimePlatform.Android : throw new FormatException ("platform editor|device");
				break;
			case "level":
				// Level is stored before Load so that scripts reading it while the scene is built
				// or awakened see the new value.
				PlayerPrefs.SetInt ("Level", int.Parse (a [1]));
				Host.Load ("GamePlay");
				break;
			case "wait":
				for (int frames = (int)Math.Round (float.Parse (a [1]) / FrameLength); frames > 0; frames--)
					Host.Frame (FrameLength);
				// The return skips the extra frame that the other commands run.
				return;
			case "touch":
				// The touch is set before this command's frame runs. After that frame, Host.Frame
				// marks began and moved touches Stationary and drops ended ones.
				Host.SetTouch (int.Parse (a [1]), float.Parse (a [2]), float.Parse (a [3]), a [4] == "began" ? TouchPhase.Began : a [4] == "moved" ? TouchPhase.Moved : a [4] == "ended" ? TouchPhase.Ended : throw new FormatException ("touch ID X Y began|moved|ended"));
				break;
			case "mouse":
				if (a [3] != "down" && a [3] != "drag" && a [3] != "up")
					throw new FormatException ("mouse X Y down|drag|up");
				// Both down and drag count as holding the button. Host.SetMouse reports a press on
				// the first held call, so a drag with no down before it also counts as a press.
				Host.SetMouse (float.Parse (a [1]), float.Parse (a [2]), a [3] != "up");
				break;
			case "click":
				// Each component of the object that has the named method gets the call; an
				// inactive object gets nothing, without any message.
				Get (a [1]).SendMessage (a [2]);
				break;
			case "trigger":
				// The second object's Collider is passed, or null if it has none.
				Get (a [1]).SendMessage ("OnTriggerEnter", Get (a [2]).GetComponent<Collider> ());
				break;
			case "hit":
				Get (a [1]).SendMessage ("OnCollisionEnter", new Collision (Get (a [2])));
				break;
			case "move":
				Get (a [1]).transform.position = new Vector3 (float.Parse (a [2]), float.Parse (a [3]), float.Parse (a [4]));
				break;
			case "turn":
				Get (a [1]).transform.eulerAngles = new Vector3 (float.Parse (a [2]), float.Parse (a [3]), float.Parse (a [4]));
				break;
			case "show":
				if (a.Length > 1)
					Show (Get (string.Join (" ", a.Skip (1))));
				else
					Show ();
				break;
			default:
				throw new FormatException ("unknown command " + a [0]);
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine ("? " + line + ": " + e.Message);
			return;
		}
		Host.Frame (FrameLength);
	}

	/* Any object of the scene by name, active or not. */
	public static GameObject Get (string name)
	{
		// Unlike GameObject.Find, this also finds inactive objects. When names repeat, the
		// earliest-made object wins.
		return Find (name) ?? throw new FormatException ("no object " + name);
	}

	static GameObject Find (string name)
	{
		return Host.objects.Find (o => o.name == name);
	}

	static void Show ()
	{
		Console.WriteLine ("level " + Application.loadedLevelName + ", timeScale " + Time.timeScale + ", Level " + PlayerPrefs.GetInt ("Level")
			+ ", MissionActive " + PlayerPrefs.GetString ("MissionActive") + ", GameOver " + PlayerPrefs.GetString ("GameOver"));
		Console.WriteLine ("civilianCount " + GameConstants.civilianCount + ", gangsterTheftScene " + GameConstants.gangsterTheftScene + ", missionEnd " + GameConstants.missionEnd
			+ ", returnFromPause " + GameConstants.returnFromPause + ", onRestart " + GameConstants.onRestart + ", vehicleAcceleration " + GameManager.vehicleAcceleration);
		GameObject dialog = Find ("ObjectiveDialog");
		GameObject missions = Find ("All Mission Objects");
		GameObject manager = Find ("GameManager");
		// Any of the three is missing before a level is loaded or after a scene change to a level
		// with no builder, and the line is then skipped.
		if (dialog && missions && manager)
			Console.WriteLine ("objective " + dialog.transform.GetChild (0).GetComponent<Text> ()
				+ ", mission roots " + Active (missions.GetComponent<ControllersActiveScript> ().particularMissionOn)
				+ ", controls " + Active (manager.GetComponent<GameManager> ().gangsterControls));
	}

	static string Active (GameObject[] objects)
	{
		// This gives the indices of the self-active entries; for example, "2" when only the
		// PoliceChase root is on.
		return string.Join (" ", Enumerable.Range (0, objects.Length).Where (i => objects [i].activeSelf));
	}

	static void Show (GameObject o)
	{
		Console.WriteLine (o.name + (o.activeInHierarchy ? " active" : " inactive") + ", position " + o.transform.position + ", angles " + o.transform.eulerAngles);
		foreach (Component c in o.GetComponents<Component> ())
			Console.WriteLine ("  " + c.GetType ().Name + (c is Behaviour b ? (b.enabled ? " on " : " off ") : " ") + State (c));
	}

	static string State (Component c)
	{
		Joystick1 stick = c as Joystick1;
		VehicleControl vehicle = c as VehicleControl;
		// The joystick shows its two axes, the vehicle its speed, and anything else its own
		// ToString.
		return stick ? stick.currentPosX + ", " + stick.currentPosY : vehicle ? "speed " + vehicle.speed : c.ToString ();
	}
}
