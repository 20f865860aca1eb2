// Drives the GamePlay scene that the example builds, with the example's own commands, and checks
// what the game's scripts computed.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GamePlayTests
{
	/// <summary>
	/// xUnit creates a new instance for every test, so this resets all the shared state before each
	/// one.
	/// </summary>
	public GamePlayTests ()
	{
		GamePlayScene.Register ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		GameManager.vehicleAcceleration = 0;
		GameConstants.onRestart = GameConstants.returnFromPause = false;
		Application.platform = RuntimePlatform.Android;
	}

	/// <summary>
	/// Each command is followed by one frame, except wait.
	/// </summary>
	static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Program.Run (command);
	}

	static GameObject Get (string name) { return Program.Get (name); }
	static T Of<T> (string name) { return Get (name).GetComponent<T> (); }
	static string Objective { get { return Of<Text> ("ObjectiveText").text; } }
	static float Speed { get { return Of<Animator> ("ContractKiller").GetFloat ("Speed"); } }
	static string Shown (GameObject[] objects) { return string.Join (" ", Enumerable.Range (0, objects.Length).Where (i => objects [i].activeSelf)); }
	static string Groups { get { return Shown (Of<GameManager> ("GameManager").gangsterControls); } }
	static string Roots { get { return Shown (Of<ControllersActiveScript> ("All Mission Objects").particularMissionOn); } }

	/// <summary>
	/// Within 0.01 of a unit.
	/// </summary>
	static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.True (Vector3.Distance (expected, actual) < 0.01f, expected + " is not " + actual);
	}

	/// <summary>
	/// The scene builds the car locked; this checks that the loaded level unlocked it.
	/// </summary>
	static void AssertDrivable ()
	{
		Assert.False (Of<Rigidbody> ("Car").isKinematic);
		Assert.True (Of<VehicleControl> ("Car").enabled && Of<MeshCollider> ("CarBody").enabled);
	}

	[Theory]
	[InlineData (1, "Gangster", "0", "0 1 8")]
	[InlineData (2, "SimpleCar", "1", "6")]
	[InlineData (3, "PoliceChase", "2", "7 8")]
	public void ALevelOpensItsFirstMissionAtItsStartPoint (int level, string mission, string root, string groups)
	{
		Do ("level " + level);
		Assert.Equal (mission, PlayerPrefs.GetString ("MissionActive"));
		Assert.Equal (root, Roots);
		Assert.Equal (groups, Groups);
		Assert.Equal ("Targets : 0/3", Objective);
		AssertDrivable ();
		if (level == 1)
			Near (Get ("GangsterStart0").transform.position, Get ("ContractKiller").transform.position);
		if (level == 2)
			Near (Get ("CarStart0").transform.position, Get ("Car").transform.position);
	}

	/// <summary>
	/// Levels 1 to 10 set their own mission whatever is stored; beyond that, the stored one stays.
	/// An unknown mission leaves all three roots on and only group 8.
	/// </summary>
	[Theory]
	[InlineData (1, "", "Gangster", "0")]
	[InlineData (2, "", "SimpleCar", "1")]
	[InlineData (3, "", "PoliceChase", "2")]
	[InlineData (4, "", "SimpleCar", "1")]
	[InlineData (5, "", "PoliceChase", "2")]
	[InlineData (6, "", "PoliceChase", "2")]
	[InlineData (7, "", "SimpleCar", "1")]
	[InlineData (8, "", "PoliceChase", "2")]
	[InlineData (9, "", "SimpleCar", "1")]
	[InlineData (10, "", "PoliceChase", "2")]
	[InlineData (11, "Gangster2", "Gangster2", "0")]
	[InlineData (0, "Unknown", "Unknown", "0 1 2")]
	public void EachLevelHasItsFirstMissionAndOthersKeepTheStoredOne (int level, string stored, string mission, string roots)
	{
		PlayerPrefs.SetString ("MissionActive", stored);
		Do ("level " + level);
		Assert.Equal (mission, PlayerPrefs.GetString ("MissionActive"));
		Assert.Equal (roots, Roots);
		if (mission == "Unknown")
			Assert.Equal ("8", Groups);
	}

	[Fact]
	public void TheCameraSettlesBehindThePlayerLookingAtIt ()
	{
		Do ("level 1", "wait 5");
		Transform camera = Get ("MainCamera").transform, player = Get ("ContractKiller").transform;
		Near (player.position + new Vector3 (0, 5, -10), camera.position);
		// Destroying the target must not move or break the camera; it keeps its last offset.
		Near ((player.position - camera.position).normalized, camera.forward);

		Object.Destroy (player.gameObject);
		Do ("wait 1");
		Near (player.position + new Vector3 (0, 5, -10), camera.position);
	}

	/* One drag, by mouse on the editor and by touch on a device. */
	static void Drag (string platform, int x, int y, int toX, int toY)
	{
		string to = toX + " " + toY;
		if (platform == "editor")
			Do ("mouse " + x + " " + y + " down", "mouse " + to + " drag", "mouse " + to + " up");
		else
			Do ("touch 0 " + x + " " + y + " began", "touch 0 " + to + " moved", "touch 0 " + to + " ended");
	}

	/// <summary>
	/// A 60 pixel drag at y 400 turns the camera 30 degrees; at y 100, over the joystick, it turns
	/// nothing.
	/// </summary>
	[Theory]
	[InlineData ("device", 400, 30)]
	[InlineData ("device", 100, 0)]
	[InlineData ("editor", 400, 30)]
	[InlineData ("editor", 100, 0)]
	public void ADragAboveTheControlsTurnsTheCamera (string platform, int y, float turn)
	{
		Do ("platform " + platform, "level 1", "wait 1");
		Drag (platform, 400, y, 460, y);
		Do ("wait 3");
		Assert.Equal (turn, Get ("MainCamera").transform.eulerAngles.y, 1);
	}

	/// <summary>
	/// The same drag from 300 to 470 ends at height 2 in the editor but 4.5 on a device.
	/// </summary>
	[Theory]
	[InlineData ("editor", 300, 470, 2)]
	[InlineData ("editor", 470, 300, 4.5)]
	[InlineData ("device", 300, 470, 4.5)]
	[InlineData ("device", 470, 300, 3)]
	public void AVerticalDragSetsTheCameraHeightWithinItsLimits (string platform, int from, int to, float height)
	{
		Do ("platform " + platform, "level 1");
		Drag (platform, 400, from, 400, to);
		Do ("wait 4");
		Assert.Equal (height, Get ("MainCamera").transform.position.y, 2);
	}

	/// <summary>
	/// The joystick base is at 100,100: 20 pixels up walks at 0.5, 80 runs at 1, and letting go
	/// stops.
	/// </summary>
	[Fact]
	public void TheJoystickMakesThePlayerWalkRunAndStay ()
	{
		Do ("level 1", "touch 1 100 100 began", "touch 1 100 120 moved");
		Assert.Equal (0.5f, Speed);
		Do ("touch 1 100 180 moved");
		Assert.Equal (1f, Speed);
		Do ("touch 1 100 180 ended");
		Assert.Equal (0f, Speed);
	}

	/// <summary>
	/// 40 pixels up is an exact half and 24 sideways a small push; each keeps the speed set before
	/// it.
	/// </summary>
	[Fact]
	public void AnExactHalfOrASmallSidewaysPushKeepsThePreviousAction ()
	{
		Do ("level 1", "touch 1 100 100 began", "touch 1 100 120 moved", "touch 1 100 140 moved");
		Assert.Equal (0.5f, Speed);
		Do ("touch 1 100 180 moved", "touch 1 124 100 moved");
		Assert.Equal (1f, Speed);
		Do ("touch 1 124 100 ended");
	}

	[Fact]
	public void TheShootButtonIsLockedWhileTheJoystickIsOffCentre ()
	{
		// wait 0.05 is three frames, enough for the button to follow the joystick.
		Do ("level 1", "touch 1 100 100 began", "touch 1 130 100 moved", "wait 0.05");
		Button shoot = Of<GameManager> ("GameManager").gangsterControls [2].GetComponent<Button> ();
		Assert.False (shoot.interactable);
		Assert.Same (shoot.spriteState.pressedSprite, shoot.image.overrideSprite);
		Do ("touch 1 130 100 ended", "wait 0.05");
		Assert.True (shoot.interactable);
	}

	[Fact]
	public void TheCivilianShootPointSetsTheCivilianRunningAndSwitchesControlsASecondLater ()
	{
		Do ("level 2", "trigger ContractKiller CivilianShootPoint");
		Assert.Equal ("Gangster1", PlayerPrefs.GetString ("MissionActive"));
		GameObject civilian = Get ("Civilian0");
		Assert.True (civilian.activeSelf && civilian.GetComponent<Animator> ().GetBool ("Run") && civilian.GetComponent<NavMeshTargetWaypoints> ().enabled);
		Assert.Equal ("6", Groups);
		Do ("wait 1.1");
		Assert.Equal ("0 3 8", Groups);
		Assert.Equal ("Follow And Shoot the Enemy", Objective);
		// From x -10 at 3.5 units per second, the roughly 1.12 s run so far brings the civilian
		// near -13.9.
		Assert.InRange (civilian.transform.position.x, -14.5f, -13);
		Do ("wait 10");
		Near (Get ("Civilian0Waypoint1").transform.position, civilian.transform.position);
	}

	[Fact]
	public void OnlyTheCivilianAtTheCountRunsAndNonePastTheLast ()
	{
		Do ("level 1");
		// Count 1 picks Civilian1; count 3 is past the last civilian, so nothing more shows.
		GameConstants.civilianCount = 1;
		Do ("trigger ContractKiller CivilianShootPoint");
		Assert.Equal (new [] { false, true, false }, new [] { 0, 1, 2 }.Select (i => Get ("Civilian" + i).activeSelf));
		GameConstants.civilianCount = 3;
		Do ("trigger ContractKiller CivilianShootPoint");
		Assert.Equal (new [] { false, true, false }, new [] { 0, 1, 2 }.Select (i => Get ("Civilian" + i).activeSelf));
	}

	[Fact]
	public void TheCarCrashingIntoTheGangsterLeadsToTheCarMission ()
	{
		Do ("level 1");
		Of<Rigidbody> ("Car").isKinematic = true;
		Do ("hit Car Gangster");
		Assert.Equal ("LowCrash 1", Of<AudioSource> ("Car").played.Single ().name);
		Assert.Equal ("Gangster", PlayerPrefs.GetString ("MissionActive"));
		Do ("wait 1.1");
		Assert.Equal ("SimpleCar", PlayerPrefs.GetString ("MissionActive"));
		Assert.False (Get ("BrokenCar").activeSelf);
		AssertDrivable ();

		Do ("level 1");
		// With an AudioSource already on the car, the crash plays through that one.
		AudioSource own = Get ("Car").AddComponent<AudioSource> ();
		Do ("hit Car Gangster", "wait 1.1");
		Assert.Equal ("LowCrash 1", own.played.Single ().name);
		Assert.Equal ("SimpleCar", PlayerPrefs.GetString ("MissionActive"));
	}

	[Fact]
	public void TheCarsTriggersCountTargetsShowPointsAndEndTheMission ()
	{
		Do ("level 2", "trigger Car CarTheftPoint", "trigger Car AlarmPoint");
		Assert.True (Get ("BrokenCarTheft").activeSelf);
		Assert.StartsWith ("You have Shorten the Time", Objective);
		Assert.True (Get ("EndPoint0").activeSelf);
		Do ("trigger Car Gangster");
		Assert.False (Get ("Car").activeSelf);
		Assert.Equal ("Targets : 1/3", Objective);
		Assert.Equal ("1 6", Groups);

		// Each part reloads level 2, so its triggers start from a fresh scene.
		Do ("level 2", "trigger Car StolenCar");
		Assert.False (Get ("Car").activeSelf);
		Assert.Equal ("6", Groups);
		Assert.Equal (1, GameConstants.civilianCount);

		Do ("level 2", "trigger Car AlarmPoint");
		GameObject end = Get ("EndPoint1");
		Do ("trigger Car EndPoint1");
		Assert.False (end.activeSelf);
		Assert.True (GameConstants.missionEnd);
		Assert.Equal ("GameOver", PlayerPrefs.GetString ("GameOver"));
		Assert.Equal ("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void TheGangstersTriggersShowTheEndPointEvenWithoutADialogAndEndTheMission ()
	{
		Do ("level 1", "trigger Gangster AlarmPoint");
		Assert.True (Get ("EndPoint0").activeSelf);
		Assert.StartsWith ("You have Shorten the Time", Objective);
		Do ("level 1");
		Of<CollisionEnterForGangster> ("Gangster").ObjectiveStrip = null;
		Do ("trigger Gangster AlarmPoint");
		Assert.True (Get ("EndPoint0").activeSelf);
		Assert.Equal ("Targets : 0/3", Objective);
		Do ("trigger Gangster EndPoint0");
		Assert.Equal ("GameOver", Application.loadedLevelName);
	}

	/// <summary>
	/// Puts the target on the sniper's ray, which runs along -forward.
	/// </summary>
	static void Aim (string target, float distance)
	{
		Transform sniper = Get ("SniperView").transform;
		Get (target).transform.position = sniper.position - sniper.forward * distance;
	}

	[Fact]
	public void AShotEnemyGoesLimpAndIsCountedASecondLater ()
	{
		Do ("level 3", "click SniperView FireBtnClick");
		GameObject enemy = Get ("Enemy0");
		Assert.False (enemy.GetComponent<Animator> ().enabled || enemy.GetComponent<Rigidbody> ().isKinematic);
		Do ("wait 0.1");
		Transform muzzle = Get ("Muzzle").transform;
		GameObject bullet = Get ("Bullet(Clone)");
		Near (muzzle.position, bullet.transform.position);
		Near (muzzle.forward * 100, bullet.GetComponent<Rigidbody> ().velocity);
		// The second shot comes after the enemy was already hit; the enemy still counts once.
		Do ("click SniperView FireBtnClick", "wait 1.1");
		Assert.False (enemy.activeSelf);
		Assert.Equal ("Targets : 1/3", Objective);
	}

	[Fact]
	public void APoliceCarCrashesOnTheFifthHitAndIsCountedTwoSecondsLater ()
	{
		// Moving Enemy0 off the ray lets the shots reach PoliceCar0.
		Do ("level 3", "move Enemy0 100 0 0");
		Aim ("PoliceCar0", 5);
		Do ("click SniperView FireBtnClick", "click SniperView FireBtnClick", "click SniperView FireBtnClick", "click SniperView FireBtnClick");
		Assert.False (Get ("PoliceCar0Crashed").activeSelf);
		Do ("click SniperView FireBtnClick");
		Assert.True (Get ("PoliceCar0Crashed").activeSelf);
		// The crash sound plays once; the sixth shot adds no second play.
		Assert.Equal ("Crash", Of<AudioSource> ("SniperView").played.Single ().name);
		// The car is removed two seconds after the fifth hit: still there at 1.9 s, gone by 2.1 s.
		Do ("click SniperView FireBtnClick", "wait 1.9");
		Assert.True (Get ("PoliceCar0").activeSelf);
		Do ("wait 0.2");
		Assert.False (Get ("PoliceCar0").activeSelf);
		Assert.Equal (1, GameConstants.civilianCount);

		// Hits count per car, so a single shot at PoliceCar1 does not crash it.
		Aim ("PoliceCar1", 5);
		Do ("click SniperView FireBtnClick");
		Assert.False (Get ("PoliceCar1Crashed").activeSelf);
	}

	[Fact]
	public void AShotAtNothingHitsNothingAndFiresNoSecondRay ()
	{
		// Enemy0 is placed on the ray only after the shot, so any late hit would show as a limp or
		// removed enemy.
		Do ("level 3", "move Enemy0 100 0 0", "move PoliceCar0 100 0 0", "click SniperView FireBtnClick");
		Aim ("Enemy0", 10);
		Do ("wait 1.1");
		Assert.True (Of<Animator> ("Enemy0").enabled);
		Assert.True (Get ("Enemy0").activeSelf);
	}

	[Fact]
	public void TheThirdTargetCompletesTheLevel ()
	{
		// Two enemies leave the level open; the stolen car is the third target.
		Do ("level 3", "click SniperView FireBtnClick", "wait 1.1");
		Aim ("Enemy1", 10);
		Do ("click SniperView FireBtnClick", "wait 1.1");
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.False (GameConstants.missionEnd);
		Do ("trigger Car StolenCar");
		Assert.True (GameConstants.missionEnd);
		Assert.Equal ("LevelComplete", PlayerPrefs.GetString ("GameOver"));
		Assert.Equal ("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void PauseFreezesTheGameUntilResumeAndRestartAndHomeLeave ()
	{
		Do ("level 1", "trigger ContractKiller CivilianShootPoint", "click GameManager OnPauseButtonClick");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Get ("PauseDialog").activeSelf);
		// Time is frozen, so the group switch due a second after the shoot point waits until
		// resume.
		Do ("wait 2");
		Assert.Equal ("0 1 8", Groups);
		Do ("click GameManager OnResumeButtonClick", "wait 1.1");
		Assert.False (Get ("PauseDialog").activeSelf);
		Assert.Equal ("0 1 3 8", Groups);

		Do ("click GameManager OnPauseButtonClick", "click GameManager OnRestartButtonClick", "wait 0.1");
		Assert.True (GameConstants.onRestart);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("GamePlay", Application.loadedLevelName);
		Assert.Equal ("0 1 8", Groups);

		Do ("click GameManager OnPauseButtonClick", "click GameManager OnHomeButtonClick");
		Assert.True (GameConstants.returnFromPause);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ThrottleSpeedsTheCarUpReleaseSlowsItAndBrakeBacksIt ()
	{
		Do ("level 2", "click GameManager RaceButtonDown", "wait 1");
		VehicleControl car = Of<VehicleControl> ("Car");
		float z = car.transform.position.z, speed = car.speed;
		Do ("wait 1");
		Assert.True (0 < speed && speed < car.speed && z < car.transform.position.z);
		speed = car.speed;
		Do ("click GameManager RaceButtonUp", "wait 1");
		Assert.InRange (car.speed, 0.1f, speed - 0.1f);
		z = car.transform.position.z;
		Do ("click GameManager BrakeButtonDown", "wait 4");
		Assert.True (car.speed < 0 && car.transform.position.z < z);
	}

	[Fact]
	public void DraggingTheSniperViewTurnsItWithinLimitsAndPosesTheArms ()
	{
		Do ("level 3", "touch 0 300 300 began", "touch 0 290 300 moved");
		Transform sniper = Get ("SniperView").transform;
		float yaw = sniper.eulerAngles.y;
		Assert.InRange (yaw, 158, 159);
		// Arm runs from 0 at yaw 140 to 1 at yaw 220; yaw 158.5 gives about 0.23.
		Assert.Equal (1 - (220 - yaw) / 80, Of<Animator> ("SniperArms").GetFloat ("Arm"), 3);
		// Drags far past the edges stop at yaw 140 and 180 and at pitch 4.1 and 3.5.
		Do ("touch 0 0 300 moved", "touch 0 0 0 moved", "touch 0 0 0 ended");
		Assert.Equal (140, sniper.eulerAngles.y, 2);
		Assert.Equal (4.1, sniper.eulerAngles.x, 2);
		Assert.Equal (0, Of<Animator> ("SniperArms").GetFloat ("Arm"), 3);
		Do ("touch 0 300 0 began", "touch 0 600 12 moved", "touch 0 600 12 ended");
		Assert.Equal (180, sniper.eulerAngles.y, 2);
		Assert.Equal (3.5, sniper.eulerAngles.x, 2);

		Do ("touch 1 720 120 began", "touch 1 600 120 moved", "touch 1 600 120 ended");
		Assert.Equal (180, sniper.eulerAngles.y, 2);
	}

	[Fact]
	public void ThePoliceCarClosesOnTheCar ()
	{
		Do ("level 3");
		float before = Vector3.Distance (Get ("PoliceCar1").transform.position, Get ("Car").transform.position);
		Do ("wait 1");
		// 60 frames at 3.5 units per second close 3.5 units.
		Assert.Equal (before - 3.5f, Vector3.Distance (Get ("PoliceCar1").transform.position, Get ("Car").transform.position), 1);
	}

	[Fact]
	public void TheAnimatorSwapsAndTheRename ()
	{
		Do ("level 1");
		AnimatorSwapper swapper = Of<AnimatorSwapper> ("ContractKiller");
		string[] swaps = { "ChangeAnimatorFree", "ChangeAnimatorOnePistol", "ChangeAnimatorTwoPistol", "ChangeAnimatorThreePistol" };
		for (int i = 0; i < 4; i++) {
			Do ("click ContractKiller " + swaps [i]);
			Assert.Same (swapper.abc [i], Of<Animator> ("ContractKiller").runtimeAnimatorController);
		}
		Do ("click ContractKiller anyFunction");
		Assert.Equal ("FreeHandController", swapper.character.name);
	}

	[Fact]
	public void TheAlarmGoesAfterFourSecondsAndPlayerControlComesOnAfterATenth ()
	{
		Do ("level 1");
		Assert.False (Of<ThirdPersonUserControl> ("ContractKiller").enabled);
		Do ("wait 0.1");
		Assert.True (Of<ThirdPersonUserControl> ("ContractKiller").enabled);
		// CarAlarm is removed between 3.8 and 4.1 s after load.
		Do ("wait 3.7");
		Assert.Equal (1, Get ("AlarmPoint").transform.childCount);
		Do ("wait 0.3");
		Assert.Equal (0, Get ("AlarmPoint").transform.childCount);
	}

	[Fact]
	public void ResetClearsOnlyTheMissionState ()
	{
		GameConstants.civilianCount = 2;
		GameConstants.gangsterTheftScene = GameConstants.missionEnd = GameConstants.returnFromPause = GameConstants.onRestart = true;
		GameConstants.Reset ();
		Assert.Equal (0, GameConstants.civilianCount);
		Assert.False (GameConstants.gangsterTheftScene || GameConstants.missionEnd);
		Assert.True (GameConstants.returnFromPause && GameConstants.onRestart);
	}
}
