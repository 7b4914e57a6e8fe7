/*
 * Checks getting into and out of cars and what the driven car's collisions do. Street puts the
 * player beside four dummy cars, each paired with a hidden drivable car that has body and smoke
 * children. Dummy 2 gets the number 2 and a collider, and carPicker and carLeaver share the
 * camera, the life array and the health array, so a change by one script shows to the other. Car
 * builds a car alone as carPicker.selectedCar, with its controls enabled and the dialogs in place.
 * Hit makes a tagged object five units ahead, with a collider and an animation, for the car to
 * hit.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VehicleTests
{
	// The player, four parked dummy cars with their drivable cars, and the camera following him.
	static carPicker Street (out carLeaver leaver)
	{
		Scene.Load (8);
		GameObject player = Scene.Make ("Player", "Player", 5, 0, 0);
		player.AddComponent<RadarSystem> ();
		carPicker picker = Scene.Add<carPicker> (player);
		leaver = Scene.Add<carLeaver> (Scene.Make ("controls"));
		leaver.player = player;
		picker.mainCam = leaver.mainCam = Scene.cam.gameObject;
		// One array is shared by both scripts. Its five lives start hidden, and the first entry
		// into a car is expected to show them all.
		picker.playerLife = leaver.playerLife = new GameObject[5];
		picker.playerHealth = leaver.playerHealth = new[] { Scene.Make ("health0"), Scene.Make ("health1") };
		for (int i = 0; i < 5; i++)
			(picker.playerLife [i] = Scene.Make ("life" + i)).SetActive (false);
		foreach (GameObject control in new[] { picker.gas, picker.back, picker.left, picker.right, picker.handBrake })
			control.AddComponent<Image> ().enabled = false;
		foreach (GameObject car in new[] { picker.car1, picker.car2, picker.car3, picker.car4 }) {
			car.AddComponent<RadarSystem> ().enabled = false;
			Scene.Make ("body").transform.parent = car.transform;
			Scene.Make ("smoke").transform.parent = car.transform;
			// Child 1 is the smoke, which starts hidden; it is expected to show once the car is
			// down to 2 lives.
			car.transform.GetChild (1).gameObject.SetActive (false);
			car.SetActive (false);
		}
		foreach (GameObject dummy in new[] { picker.dummyCar1, picker.dummyCar2, picker.dummyCar3, picker.dummyCar4 })
			dummy.tag = "car";
		// This is carNum's own int tag, the number the picker is expected to read into carTag.
		picker.dummyCar2.AddComponent<carNum> ().tag = 2;
		picker.dummyCar2.transform.position = new Vector3 (20, 0, 30);
		picker.dummyCar2.AddComponent<BoxCollider> ();
		// playerCube2 at x = 22 is where leaving the car is expected to put the player.
		leaver.playerCube2.transform.position = new Vector3 (22, 0, 30);
		picker.carCam.SetActive (false);
		CameraFollow follow = Scene.cam.gameObject.AddComponent<CameraFollow> ();
		follow.player = player.transform;
		// The camera ends at the player's position plus this offset, so it is at (22, 3, 24) after
		// leaving at (22, 0, 30).
		follow.offset = new Vector3 (0, 3, -6);
		Scene.Run (0.1f);
		return picker;
	}

	[Fact]
	public void EnteringCarTwoSwapsItInAndLeavingPutsBackTheDummyAndPlayer ()
	{
		carLeaver leaver;
		carPicker picker = Street (out leaver);
		GameObject player = picker.gameObject;
		// Touching dummy 2 swaps in car 2 at the dummy's position, z = 30, hides the player and
		// his controls, switches to the car camera and shows all five lives.
		player.SendMessage ("OnControllerColliderHit", new ControllerColliderHit (picker.dummyCar2.GetComponent<BoxCollider> ()));
		Assert.Equal (2, carPicker.carTag);
		Assert.Same (picker.car2, carPicker.selectedCar);
		Assert.True (picker.car2.activeSelf && picker.carCam.activeSelf && picker.carControlls.activeSelf);
		Assert.False (picker.dummyCar2.activeSelf || player.activeSelf || picker.joyStick.activeSelf || picker.btn_Punch.activeSelf);
		Assert.Equal (30, picker.car2.transform.position.z);
		Assert.False (Scene.cam.enabled);
		Assert.True (picker.gas.GetComponent<Image> ().enabled && picker.car2.GetComponent<RadarSystem> ().enabled);
		Assert.All (picker.playerLife, life => Assert.True (life.activeSelf));
		Assert.True (TimeController.isCar);

		// Car 2 is moved so the test can see the dummy follow it to where the car was left.
		picker.car2.transform.position = new Vector3 (40, 0, 30);
		leaver.btn_Transformar ();
		Scene.Run (0.1f);
		Assert.True (player.activeSelf && picker.dummyCar2.activeSelf && Scene.cam.enabled && leaver.btn_Punch.activeSelf);
		Assert.False (picker.car2.activeSelf || picker.carCam.activeSelf || picker.gas.GetComponent<Image> ().enabled);
		Assert.Equal (new Vector3 (40, 0, 30), picker.dummyCar2.transform.position);
		Assert.Equal (new Vector3 (22, 0, 30), player.transform.position);
		Assert.Equal (new Vector3 (22, 3, 24), Scene.cam.transform.position);
		Assert.True (player.GetComponent<RadarSystem> ().enabled && !picker.car2.GetComponent<RadarSystem> ().enabled);
		Assert.False (TimeController.isCar);
	}

	[Fact]
	public void OnlyTheFirstEntryRefillsTheCarsLives ()
	{
		carLeaver leaver;
		carPicker picker = Street (out leaver);
		ControllerColliderHit touch = new ControllerColliderHit (picker.dummyCar2.GetComponent<BoxCollider> ());
		picker.gameObject.SendMessage ("OnControllerColliderHit", touch);
		leaver.btn_Transformar ();
		foreach (GameObject life in picker.playerLife)
			life.SetActive (false);
		// After the first entry the lives are hidden and carLife is set to 2. A second entry keeps
		// the value 2 and shows only the last two life icons, together with the smoke.
		TimeController.carLife = 2;
		picker.gameObject.SendMessage ("OnControllerColliderHit", touch);
		Assert.Equal (2, TimeController.carLife);
		Assert.Equal (new[] { false, false, false, true, true }, System.Array.ConvertAll (picker.playerLife, life => life.activeSelf));
		Assert.True (picker.car2.transform.GetChild (1).gameObject.activeSelf);
	}

	// The driven car, with the scene around it that its collisions reach.
	static VehicleCollisionDetecter Car (int level)
	{
		Scene.Load (level);
		GameObject car = Scene.Make ("car");
		car.AddComponent<Rigidbody> ();
		// crashPoint is a child of the car at (3, 0, 4), and the crash view is expected to turn
		// the camera toward it.
		Scene.Make ("crashPoint", "Untagged", 3, 0, 4).transform.parent = car.transform;
		carPicker.selectedCar = car;
		VehicleCollisionDetecter driver = Scene.Add<VehicleCollisionDetecter> (car);
		driver.Enemy = null;
		foreach (GameObject control in new[] { driver.gas, driver.back, driver.handBrake, driver.right, driver.left })
			control.AddComponent<Image> ().enabled = true;
		// A Paused object whose collider the pedestrian crash is expected to disable.
		Scene.Button ("Paused", 30).AddComponent<BoxCollider> ();
		// The main camera starts off, as it is while driving, and a crash is expected to switch it
		// back on.
		Scene.cam.enabled = false;
		Scene.cam.gameObject.AddComponent<CameraFollow> ().player = Scene.Make ("Player").transform;
		GameDialogs dialogs = Scene.Add<GameDialogs> (Scene.cam.gameObject);
		dialogs.Player.AddComponent<Animation> ();
		dialogs.failed.SetActive (false);
		Scene.Run (0.1f);
		return driver;
	}

	static Collision Hit (string tag, float x, string name = "thing")
	{
		GameObject thing = Scene.Make (name, tag, x, 0, 5);
		thing.AddComponent<Animation> ();
		return new Collision (thing.AddComponent<BoxCollider> ());
	}

	[Fact]
	public void TrafficStopsFor3sAndAPedestrianHitFailsTheLevel ()
	{
		VehicleCollisionDetecter driver = Car (4);
		Collision traffic = Hit ("trafic", 0), next = Hit ("trafic", 1);
		traffic.gameObject.AddComponent<charterscript2> ().tag = 1;
		next.gameObject.AddComponent<charterscript2> ().tag = 2;
		driver.traficCars = new[] { traffic.gameObject, next.gameObject };
		driver.gameObject.SendMessage ("OnCollisionEnter", traffic);
		Assert.False (traffic.gameObject.GetComponent<charterscript2> ().enabled);
		Scene.Run (1);
		driver.gameObject.SendMessage ("OnCollisionEnter", next);
		// Each traffic car stops for about 3 s from its own hit. The first moves again 3.1 s after
		// its hit, while the second, hit a second later, stays stopped until another second
		// passes.
		Scene.Run (2.1f);
		Assert.True (traffic.gameObject.GetComponent<charterscript2> ().enabled);
		Assert.False (next.gameObject.GetComponent<charterscript2> ().enabled);
		Scene.Run (1);
		Assert.True (next.gameObject.GetComponent<charterscript2> ().enabled);

		Collision walker = Hit ("walker", 3);
		walker.gameObject.AddComponent<charterscript4> ();
		// Hitting a walker is expected to stop its script, play death and set the fail comment.
		driver.gameObject.SendMessage ("OnCollisionEnter", walker);
		Assert.False (walker.gameObject.GetComponent<charterscript4> ().enabled);
		Assert.True (walker.gameObject.GetComponent<Animation> ().IsPlaying ("death"));
		Assert.Equal ("You Kill The Citizen!", driver.levelFailComment.text);
		Scene.Run (0.1f);
		Assert.True (Scene.cam.enabled && driver.GetComponent<Rigidbody> ().isKinematic);
		Assert.False (GameObject.Find ("Paused").GetComponent<BoxCollider> ().enabled || driver.carcamera.activeSelf || driver.gas.GetComponent<Image> ().enabled);
		Scene.Run (0.1f);
		// The camera at the origin faces crashPoint at (3, 0, 4), whose unit direction has x = 3/5
		// = 0.6.
		Assert.Equal (0.6f, Scene.cam.transform.forward.x, 3);
		Scene.Run (9.7f);
		// GameObject.Find returns only active objects, so it serves as the check that the dialog
		// is shown. The failed dialog is absent 9.9 s after the hit and shown by 10.1 s.
		Assert.False (GameObject.Find ("failed"));
		Scene.Run (0.2f);
		Assert.True (GameObject.Find ("failed"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void RoboCarsTurnIntoRobots ()
	{
		VehicleCollisionDetecter driver = Car (4);
		driver.robot.SetActive (false);
		driver.robot2.AddComponent<charterscript2> ();
		foreach (string tag in new[] { "roboCar", "roboCar2" }) {
			Collision robo = Hit (tag, 7);
			GameObject body = Scene.Make ("roboBody");
			body.transform.rotation = Quaternion.Euler (0, 90, 0);
			robo.transform.parent = body.transform;
			driver.gameObject.SendMessage ("OnCollisionEnter", robo);
			// Each robo car hides the body it is parented to.
			Assert.False (body.activeSelf);
		}
		Assert.True (driver.robot.activeSelf);
		// The robot then stands at the hit point (7, 0, 5), turned 90° like the body, and robot2
		// gets the robo path and the Enemy tag.
		Assert.Equal (0, Vector3.Distance (new Vector3 (7, 0, 5), driver.robot.transform.position), 3);
		Assert.Equal (90, driver.robot.transform.rotation.eulerAngles.y, 2);
		Assert.Same (driver.roboPath, driver.robot2.GetComponent<charterscript2> ().pathsGiven);
		Assert.Equal ("Enemy", driver.robot2.tag);
	}

	[Fact]
	public void AnEnemyHitFollowsAndKicksTheCarUntilItIsFar ()
	{
		VehicleCollisionDetecter driver = Car (4);
		// The health bar starts at half, and one enemy hit in scene 4 takes 0.006 off it, from 0.5
		// to 0.494.
		driver.healthBar.transform.localScale = new Vector3 (0.5f, 1, 1);
		Collision enemy = Hit ("Enemy", 0, "enemy");
		enemy.gameObject.AddComponent<charterscript2> ();
		enemy.gameObject.AddComponent<LookAtTarget1> ().enabled = false;
		driver.gameObject.SendMessage ("OnCollisionEnter", enemy);
		Assert.Equal (0.494f, driver.healthBar.transform.localScale.x, 4);
		Assert.True (enemy.gameObject.GetComponent<LookAtTarget1> ().enabled);
		Assert.False (enemy.gameObject.GetComponent<charterscript2> ().enabled);
		Scene.Run (0.5f);
		// In 0.5 s the enemy closes on the car from z = 5 to 3.5, which is 30 frames of 0.05, and
		// it kicks while facing −z.
		Assert.Equal (5 - 30 * 0.05f, enemy.transform.position.z, 3);
		Assert.True (enemy.gameObject.GetComponent<Animation> ().IsPlaying ("kick"));
		Assert.Equal (-1, enemy.transform.forward.z, 3);
		// Moving the car 20 units back puts it far enough away that the enemy stops following,
		// resumes its path and walks.
		driver.transform.position = new Vector3 (0, 0, -20);
		Scene.Run (0.1f);
		Assert.False (enemy.gameObject.GetComponent<LookAtTarget1> ().enabled);
		Assert.True (enemy.gameObject.GetComponent<charterscript2> ().enabled);
		Assert.True (enemy.gameObject.GetComponent<Animation> ().IsPlaying ("walk"));
	}

	[Theory]
	[InlineData (10, 0.006f)]
	[InlineData (11, 0.004f)]
	[InlineData (12, 0.001f)]
	[InlineData (13, 0)]
	public void EnemyHitsTakeTheLevelsStep (int level, float step)
	{
		VehicleCollisionDetecter driver = Car (level);
		Collision enemy = Hit ("Enemy", 0);
		enemy.gameObject.AddComponent<charterscript2> ();
		enemy.gameObject.AddComponent<LookAtTarget1> ();
		driver.gameObject.SendMessage ("OnCollisionEnter", enemy);
		// The step per hit depends on the scene, with the bar starting at 1: 0.006 in scene 10,
		// 0.004 in 11, 0.001 in 12 and nothing in 13.
		Assert.Equal (1 - step, driver.healthBar.transform.localScale.x, 4);
	}
}
