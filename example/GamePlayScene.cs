// The host's part: builds the GamePlay scene in code, as the game's scene file would, with every
// script wired the way it expects.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

public static class GamePlayScene
{
	public static void Register ()
	{
		// Host.Load("GamePlay") clears the old scene's objects and then calls Build, so nothing
		// exists until a level is loaded.
		Host.Register ("GamePlay", Build);
	}

	static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		// The GameObject constructor adds the object to Host.objects, so every object made here is
		// part of the scene and can be found by name.
		GameObject o = new GameObject (name);
		o.tag = tag;
		if (parent != null)
			o.transform.parent = parent.transform;
		o.transform.position = new Vector3 (x, y, z);
		return o;
	}

	/* An object that other objects' triggers and rays can meet. */
	static GameObject Solid (string name, GameObject parent, string tag, Vector3 position, float radius = 0.5f)
	{
		GameObject o = Make (name, parent, tag, position.x, position.y, position.z);
		// The Collider gives Program's trigger command something to pass to OnTriggerEnter; the
		// radius defaults to 0.5.
		o.AddComponent<Collider> ().radius = radius;
		return o;
	}

	static void Build ()
	{
		GameObject bullet = Make ("Bullet");
		// Resources.assets maps a load path to the template. Because the template is inactive,
		// Host.Frame never starts or updates its components, while the clones made by Instantiate
		// are active and get fresh components of the same types.
		bullet.AddComponent<Rigidbody> ();
		bullet.SetActive (false);
		Resources.assets ["Prefabs/Bullet"] = bullet;
		Resources.assets ["Sounds/LowCrash 1"] = new AudioClip { name = "LowCrash 1" };
		Resources.assets ["Sounds/Crash"] = new AudioClip { name = "Crash" };

		GameObject managerObject = Make ("GameManager");
		// AddComponent on an active object runs Awake at once, before the fields set on the
		// following lines; Start waits until the first frame, after all of Build has run.
		GameManager manager = managerObject.AddComponent<GameManager> ();
		manager.gangsterControls = new GameObject[9];
		for (int i = 0; i < 9; i++)
			manager.gangsterControls [i] = Make ("Controls" + i, managerObject);
		Button shoot = manager.gangsterControls [2].AddComponent<Button> ();
		shoot.image = manager.gangsterControls [2].AddComponent<Image> ();
		// Button.spriteState is a field, so this assignment changes the struct in place and does
		// not write to a copy.
		shoot.spriteState.pressedSprite = new Sprite { name = "ShootPressed" };
		// The joystick sits at screen pixel (100, 100), so with its radius of 80 only touches
		// within 80 pixels of that point grab it.
		manager.joystick = Make ("Joystick", manager.gangsterControls [0], "Untagged", 100, 100).AddComponent<Joystick1> ();
		manager.pausedialog = Make ("PauseDialog", managerObject);
		// Deactivating the groups also hides their children through activeInHierarchy, so the
		// joystick does not update until group 0 is switched on.
		foreach (GameObject group in manager.gangsterControls)
			group.SetActive (false);

		GameObject dialog = Make ("ObjectiveDialog");
		dialog.AddComponent<Animation> ();
		// The Text must be child 0 of ObjectiveDialog, because TargetObjectives writes to
		// GetChild(0).
		Make ("ObjectiveText", dialog).AddComponent<Text> ();
		// The dialog has to exist before this line, because TargetObjectives.Awake runs inside
		// AddComponent and finds it by name. targets is set after that Awake, and with 3 the third
		// updateCount ends the mission.
		Make ("LevelManager").AddComponent<TargetObjectives> ().targets = 3;

		GameObject endPoints = Make ("GameOverPoints");
		for (int i = 0; i < 3; i++)
			Solid ("EndPoint" + i, endPoints, "GameOver", new Vector3 (50, 0, 10 * i)).SetActive (false);
		// The Civilian tag is on the parent only; the civilians themselves are Untagged.
		GameObject civilians = Make ("Civilians", null, "Civilian");
		for (int i = 0; i < 3; i++) {
			GameObject civilian = Make ("Civilian" + i, civilians, "Untagged", -10, 0, 10 * i);
			civilian.AddComponent<Animator> ();
			civilian.AddComponent<NavMeshAgent> ();
			NavMeshTargetWaypoints walk = civilian.AddComponent<NavMeshTargetWaypoints> ();
			// For example, civilian 1 starts at (-10, 0, 10) and walks to (-20, 0, 10), then on to
			// (-20, 0, 30).
			walk.waypoints = new [] { Make ("Civilian" + i + "Waypoint0", civilian, "Untagged", -20, 0, 10 * i).transform, Make ("Civilian" + i + "Waypoint1", civilian, "Untagged", -20, 0, 10 * i + 20).transform };
			// The walk component and the civilian both start off. Start, which fetches the
			// NavMeshAgent, runs only on the first frame in which the civilian is live.
			walk.enabled = false;
			civilian.SetActive (false);
		}

		GameObject player = Make ("ContractKiller");
		// The Animator is added first so the swapper can be given it.
		Animator playerAnimator = player.AddComponent<Animator> ();
		CharacterAnimController animController = player.AddComponent<CharacterAnimController> ();
		animController.action = player.AddComponent<Actions> ();
		animController.joy = manager.joystick;
		player.AddComponent<ThirdPersonUserControl> ().enabled = false;
		player.AddComponent<EnablePlayerControl> ();
		player.AddComponent<CheckCollision> ();
		AnimatorSwapper swapper = player.AddComponent<AnimatorSwapper> ();
		swapper.myanim = playerAnimator;
		swapper.abc = new RuntimeAnimatorController[4];
		for (int i = 0; i < 4; i++)
			swapper.abc [i] = new RuntimeAnimatorController { name = i == 0 ? "FreeHands" : "Pistols" + i };
		swapper.character = Make ("Character", player);
		swapper.character.AddComponent<CharacterPanel> ();

		GameObject camera = Make ("MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<SmoothFollowOld> ().SetTarget (player.transform);

		GameObject car = Make ("Car", null, "Untagged", 5, 0, 5);
		car.AddComponent<Rigidbody> ().isKinematic = true;
		// VehicleControl is off, so the car stays put until something enables it.
		car.AddComponent<VehicleControl> ().enabled = false;
		car.AddComponent<CollisionEnter> ();
		Make ("CarBody", car).AddComponent<MeshCollider> ().enabled = false;
		Solid ("Gangster", null, "Gangster", new Vector3 (0, 0, 30)).AddComponent<CollisionEnterForGangster> ();
		// These points are the targets of trigger commands. Scripts match tags as exact strings,
		// so spellings such as "car" and "civilianShootpoint" must stay as written.
		Solid ("CivilianShootPoint", null, "civilianShootpoint", new Vector3 (0, 0, 10));
		Make ("CarAlarm", Solid ("AlarmPoint", null, "Alarm", new Vector3 (10, 0, 30))).AddComponent<DestroyItself> ();
		Solid ("CarTheftPoint", null, "CarTheftPoint", new Vector3 (20, 0, 30));
		Make ("BrokenCarTheft", Make ("BrokenCar", null, "CarForBroken", 20, 0, 35)).SetActive (false);
		Solid ("StolenCar", null, "car", new Vector3 (30, 0, 30));

		// The order gives the indices that ControllersActiveScript and Program's show use: 0 is
		// GangsterMission, 1 is CarMission and 2 is PoliceChaseMission.
		GameObject[] roots = { Make ("GangsterMission"), Make ("CarMission"), Make ("PoliceChaseMission") };
		BuildPoliceChase (roots [2], car.transform);

		ControllersActiveScript missions = Make ("All Mission Objects").AddComponent<ControllersActiveScript> ();
		missions.particularMissionOn = roots;
		missions.gameManager = manager;
		missions.car = car;
		missions.ObjectiveStrip = dialog;
		missions.StartingPointsForGangster = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			missions.StartingPointsForGangster [i] = Make ("GangsterStart" + i, null, "Untagged", 10 * i, 0, -10);
			// Gangster start i sits at (10i, 0, -10) with a yaw of 30i; for example, start 3 is at
			// (30, 0, -10) facing 90.
			missions.StartingPointsForGangster [i].transform.eulerAngles = new Vector3 (0, 30 * i, 0);
		}
		missions.StartingPointsForCar = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			missions.StartingPointsForCar [i] = Make ("CarStart" + i, null, "Untagged", -30, 0, 10 * i);
			// The four car starts face yaws of 0, 90, 180 and 270.
			missions.StartingPointsForCar [i].transform.eulerAngles = new Vector3 (0, 90 * i, 0);
		}
	}

	/* The sniper looks back along its ray (-forward), which meets Enemy0 and then PoliceCar0. */
	static void BuildPoliceChase (GameObject root, Transform chased)
	{
		GameObject hud = Make ("HUDCamera", root, "Untagged", 1000, 0, 0);
		GameObject fire = Solid ("FireButton", root, "Fire", new Vector3 (1320, -120, 100), 40);
		fire.AddComponent<Image> ();
		GameObject arms = Make ("SniperArms", root);
		arms.AddComponent<Animator> ();

		GameObject sniper = Make ("SniperView", root, "Untagged", 0, 0, -200);
		sniper.transform.eulerAngles = new Vector3 (3.8f, 160, 0);
		TouchDragSetting drag = sniper.AddComponent<TouchDragSetting> ();
		drag.hudCamera = hud.AddComponent<Camera> ();
		drag.fireButton = fire;
		drag.outButton = Solid ("OutButton", root, "Untagged", new Vector3 (1320, 160, 100), 40);
		drag.playerAnimationController = arms.AddComponent<PlayerAnimationController> ();
		sniper.AddComponent<PoliceChaseFire> ();
		Vector3 aim = -sniper.transform.forward;
		// The position (aim.x, aim.y, aim.z - 200) is SniperView's (0, 0, -200) plus aim, one unit
		// back along the ray. Its angles negate SniperView's pitch and add 180 to its yaw (160 +
		// 180 = 340).
		Make ("Muzzle", root, "muzzle", aim.x, aim.y, aim.z - 200).transform.eulerAngles = new Vector3 (-3.8f, 340, 0);

		for (int i = 0; i < 2; i++) {
			// Enemy i sits 10 units along aim from SniperView and PoliceCar i sits 40 units along
			// it. The x offset of 10i puts only the index-0 pair on the ray.
			Vector3 at = sniper.transform.position + aim * 10 + new Vector3 (10 * i, 0, 0);
			GameObject enemy = Solid ("Enemy" + i, root, "enemy", at);
			enemy.AddComponent<Rigidbody> ().isKinematic = true;
			enemy.AddComponent<Animator> ();

			at = sniper.transform.position + aim * 40 + new Vector3 (10 * i, 0, 0);
			GameObject police = Solid ("PoliceCar" + i, root, "policechase", at, 2);
			// The crashed version is the police car's child 0 and starts hidden.
			Make ("PoliceCar" + i + "Crashed", police).SetActive (false);
			police.AddComponent<NavMeshAgent> ();
			// Each police car is given the Car's transform as its target.
			police.AddComponent<TargetNavMesh> ().target = chased;
		}
	}
}
