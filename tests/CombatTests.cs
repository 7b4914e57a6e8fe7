/*
 * Drives the game's combat scripts through Scene, which loads a level, builds objects and advances
 * simulated time, then reads what they leave in statics, transforms, materials, tags and
 * animations. Fighter and Enemy build the on-foot player and the walking enemies that the melee
 * tests share, while the missile, soldier, movement and shooter tests build their own objects.
 * Every test calls Scene.Load first, directly or through Fighter. Static counters such as
 * TimeController.enemyCounter and carCounter are read before acting, so each check compares
 * against that baseline rather than zero. Most asserts follow a Scene.Run, so the scripts' Update
 * has run before state is read.
 */
using UnityEngine;
using Xunit;

public class CombatTests
{
	// The player on foot with his fighting scripts, at the origin facing +z, in level 3.
	static enemyDetector Fighter ()
	{
		Scene.Load (3);
		// Statics live for the whole test run, so this flag is set explicitly for the on-foot case
		// rather than trusted from an earlier test.
		TimeController.spiderIsFlying = false;
		GameObject player = Scene.Make ("Player", "Player");
		player.AddComponent<Animation> ();
		player.AddComponent<AudioSource> ();
		enemyDetector fighter = Scene.Add<enemyDetector> (player);
		player.AddComponent<DetectEnemyNum> ();
		player.AddComponent<LookAtTarget2> ();
		fighter.player = player;
		fighter.newMaterial = new Material ();
		// Fifteen slots, and Enemy stores each enemy at index tag minus 1, so tags 1 to 15 fit;
		// tag 1 goes to Enemies[0].
		fighter.Enemies = new GameObject[15];
		return fighter;
	}

	// An enemy at z on a path to the player, with a body of two meshes.
	static GameObject Enemy (enemyDetector fighter, int tag, float z)
	{
		GameObject enemy = Scene.Make ("enemy" + tag, "Enemy", 0, 0, z);
		enemy.AddComponent<BoxCollider> ();
		enemy.AddComponent<Animation> ();
		// The same tag goes to PlayerDetector, to the walker and to the Enemies slot, so all three
		// agree on which enemy this is.
		enemy.AddComponent<PlayerDetector> ().tag = tag;
		charterscript2 walker = enemy.AddComponent<charterscript2> ();
		walker.tag = tag;
		// The walker's path is an object with a single waypoint child.
		walker.pathsGiven = Scene.Make ("path");
		Scene.Make ("waypoint").transform.parent = walker.pathsGiven.transform;
		enemy.AddComponent<distanceMeter> ().player = fighter.player;
		enemy.AddComponent<LookAtTarget> ().enabled = false;
		// The body becomes child 0 of the enemy, and its two mesh children are what Skin reads by
		// index.
		GameObject body = Scene.Make ("body", "Untagged", 0, 0, z);
		body.transform.parent = enemy.transform;
		for (int i = 0; i < 2; i++) {
			GameObject mesh = Scene.Make ("mesh");
			mesh.AddComponent<MeshRenderer> ();
			mesh.transform.parent = body.transform;
		}
		fighter.Enemies [tag - 1] = enemy;
		return enemy;
	}

	static Material Skin (GameObject enemy, int part)
	{
		// Child 0 is the body and part 0 or 1 picks a mesh; a hit is expected to swap that mesh's
		// material for the fighter's newMaterial.
		return enemy.transform.GetChild (0).GetChild (part).GetComponent<MeshRenderer> ().material;
	}

	[Fact]
	public void ThreeHitsKillAnEnemyThatWalksUp ()
	{
		enemyDetector fighter = Fighter ();
		GameObject enemy = Enemy (fighter, 1, 8), next = Enemy (fighter, 2, 30);
		// The second enemy, at z 30, is held still so that only the first walks up to the player.
		next.GetComponent<charterscript2> ().enabled = false;
		int kills = TimeController.enemyCounter;
		// By 1.6 s the walker is expected to have stopped and LookAtTarget to have taken over.
		Scene.Run (1.6f);
		Assert.False (enemy.GetComponent<charterscript2> ().enabled);
		Assert.True (enemy.GetComponent<LookAtTarget> ().enabled);
		Scene.Run (1.5f);
		// After walking in from z 8, distance1 is expected between 1.4 and 1.5 m, and the player's
		// LookAtTarget2 aims at this enemy.
		Assert.InRange (distanceMeter.distance1, 1.4f, 1.5f);
		Assert.Equal (enemy.transform, fighter.GetComponent<LookAtTarget2> ().target);

		fighter.btn_Punch ();
		Scene.Run (0.1f);
		Assert.Same (fighter.newMaterial, Skin (enemy, 0));
		// The first punch paints mesh 0 only; mesh 1 still has no material.
		Assert.Null (Skin (enemy, 1));
		Scene.Run (2.2f);
		fighter.btn_Kick ();
		Scene.Run (0.1f);
		Assert.Same (fighter.newMaterial, Skin (enemy, 1));
		Scene.Run (2.2f);
		fighter.btn_Punch ();
		Scene.Run (0.1f);
		// The third hit kills: one more on the shared counter, body hidden, collider off and
		// "death" playing.
		Assert.Equal (kills + 1, TimeController.enemyCounter);
		Assert.False (enemy.transform.GetChild (0).gameObject.activeSelf);
		Assert.False (enemy.GetComponent<BoxCollider> ().enabled);
		Assert.True (enemy.GetComponent<Animation> ().IsPlaying ("death"));
		// The next enemy is moved to z 1 so that, once the dead one is destroyed within 2 s,
		// DetectEnemyNum is expected to have switched to tag 2.
		next.transform.position = new Vector3 (0, 0, 1);
		Scene.Run (2);
		Assert.False (enemy);
		Assert.True (next);
		Assert.Equal (2, DetectEnemyNum.enemyTag);
	}

	[Fact]
	public void HitsCountOnlyInOneCloseEncounter ()
	{
		enemyDetector fighter = Fighter ();
		GameObject enemy = Enemy (fighter, 2, 1.2f);
		Scene.Run (0.5f);
		fighter.btn_Punch ();
		Scene.Run (0.1f);
		fighter.btn_Punch ();
		// After two punches the static life count is expected to stand at 1.
		Assert.Equal (1, enemyDetector.enemyLifeCount);
		// Moving the enemy out to 5.5 m is expected to reset the count to 0, and at 7 m its path
		// walker resumes and LookAtTarget switches off.
		enemy.transform.position = new Vector3 (0, 0, 5.5f);
		Scene.Run (0.1f);
		Assert.Equal (0, enemyDetector.enemyLifeCount);
		enemy.transform.position = new Vector3 (0, 0, 7);
		Scene.Run (0.1f);
		Assert.True (enemy.GetComponent<charterscript2> ().enabled);
		Assert.False (enemy.GetComponent<LookAtTarget> ().enabled);
	}

	[Fact]
	public void AnEnemyInReachDrainsTheBarUntilTheLevelFails ()
	{
		enemyDetector fighter = Fighter ();
		Enemy (fighter, 1, 1.2f);
		// The Player and failed objects used below come from the GameDialogs component itself;
		// they are not assigned here.
		GameDialogs dialogs = Scene.Add<GameDialogs> (Scene.cam.gameObject);
		dialogs.Player.AddComponent<Animation> ();
		dialogs.failed.SetActive (false);
		Transform bar = Scene.Make ("bar").AddComponent<bar2> ().transform;
		Scene.Run (0.5f);
		// After 0.5 s the bar has lost between 27 and 30 steps of 0.0003, the level-3 rate listed
		// in the theory below.
		Assert.InRange (bar.localScale.x, 1 - 0.0003f * 30, 1 - 0.0003f * 27);
		Assert.True (bar2.playerHealth);
		Scene.Run (2);
		Assert.InRange (bar.localScale.x, 1 - 0.0003f * 70, 1 - 0.0003f * 60);
		Assert.True (fighter.player.GetComponent<Animation> ().IsPlaying ("react"));
		// The width is set near zero so that the next run empties the bar, which is expected to
		// show the failed dialog and set the time scale to 0.
		bar.localScale = new Vector3 (0.001f, 1, 1);
		Scene.Run (2);
		Assert.True (dialogs.failed.activeSelf);
		Assert.Equal (0, Time.timeScale);
		dialogs.failed.SetActive (false);
		Time.timeScale = 1;
		// With the dialog hidden and time restored, 0.2 s later it stays hidden, so the failure is
		// not raised again.
		Scene.Run (0.2f);
		Assert.False (dialogs.failed.activeSelf);
	}

	[Theory]
	[InlineData (3, 0.0003f)]
	[InlineData (5, 0.0002f)]
	[InlineData (7, 0.0003f)]
	[InlineData (8, 0.0001f)]
	[InlineData (10, 0)]
	[InlineData (12, 0.0004f)]
	[InlineData (13, 0)]
	public void TheBarDrainsByTheLevelsRate (int level, float rate)
	{
		Scene.Load (level);
		Transform bar = Scene.Make ("bar").AddComponent<bar2> ().transform;
		Scene.Run (0.1f);
		// The flag is set only after the first short run, so the one-second run that follows
		// covers 60 steps; for level 5 that is 1 - 0.0002 × 60 = 0.988, checked to 4 places.
		bar2.playerHealth = true;
		Scene.Run (1);
		Assert.Equal (1 - rate * 60, bar.localScale.x, 4);
	}

	[Fact]
	public void ThreePunchesBreakTheCarInFront ()
	{
		enemyDetector fighter = Fighter ();
		// distance1 is static and shared with the enemy tests, so it is fixed here before the car
		// is punched.
		distanceMeter.distance1 = 20;
		GameObject car = Scene.Make ("car", "car", 0, 0, 1.5f);
		car.AddComponent<BoxCollider> ();
		for (int i = 0; i < 6; i++)
			Scene.Make ("part").transform.parent = car.transform;
		// The sixth part starts hidden; breaking the car is expected to show it, add a Rigidbody,
		// retag the car "done" and add one to carCounter.
		car.transform.GetChild (5).gameObject.SetActive (false);
		int broken = TimeController.carCounter;
		Scene.Run (0.1f);
		for (int i = 0; i < 3; i++) {
			Assert.Equal ("car", car.tag);
			fighter.btn_Punch ();
			Scene.Run (0.1f);
		}
		Assert.True (car.transform.GetChild (5).gameObject.activeSelf);
		Assert.NotNull (car.GetComponent<Rigidbody> ());
		Assert.Equal ("done", car.tag);
		Assert.Equal (broken + 1, TimeController.carCounter);

		// With the tag put back, four more punches are expected to break nothing and leave the
		// counter unchanged.
		car.tag = "car";
		for (int i = 0; i < 4; i++) {
			fighter.btn_Punch ();
			Scene.Run (0.1f);
		}
		Assert.Equal ("car", car.tag);
		Assert.Equal (broken + 1, TimeController.carCounter);
	}

	[Fact]
	public void ThreeMissileHitsKillAnEnemy ()
	{
		Scene.Load (6);
		GameObject launcher = Scene.Make ("launcher");
		fireController guns = Scene.Add<fireController> (launcher);
		guns.bulletPos = Scene.Make ("muzzle", "Untagged", 0, 0, 1).transform;
		guns.Missile = Scene.Prefab ("missile");
		// The missile prefab carries its own fireController, and its newMaterial is what a hit
		// paints on the enemy.
		fireController missile = Scene.Add<fireController> (guns.Missile);
		missile.newMaterial = new Material ();
		GameObject enemy = Scene.Make ("enemy", "Enemy", 0, 0, 20);
		Collider target = enemy.AddComponent<BoxCollider> ();
		GameObject body = Scene.Make ("body");
		body.transform.parent = enemy.transform;
		for (int i = 0; i < 2; i++)
			Scene.Make ("mesh").AddComponent<MeshRenderer> ().transform.parent = body.transform;
		int kills = TimeController.enemyCounter;
		TimeController clock = Scene.Add<TimeController> (Scene.Make ("clock"));
		// The clock's own Update is switched off, so firing happens only through the direct
		// btn_Fire calls.
		clock.enabled = false;

		for (int hit = 1; hit <= 3; hit++) {
			clock.btn_Fire ();
			Scene.Run (0.05f);
			GameObject flying = GameObject.Find ("missile(Clone)");
			// 0.05 s after firing, the clone is expected at z 1 + 5 × 3 = 16, measured from the
			// muzzle at z 1.
			Assert.Equal (1 + 5 * 3, flying.transform.position.z, 3);
			// The trigger is sent directly; each missile is destroyed on contact, the first two
			// hits paint meshes 0 and 1, and the third destroys the enemy.
			flying.SendMessage ("OnTriggerEnter", target);
			Assert.False (flying);
			if (hit < 3)
				Assert.Same (missile.newMaterial, body.transform.GetChild (hit - 1).GetComponent<MeshRenderer> ().material);
		}
		Assert.False (enemy);
		Assert.Equal (kills + 1, TimeController.enemyCounter);
		// The static life count is expected back at 0 after the kill.
		Assert.Equal (0, fireController.enemyLifeCount);
	}

	[Fact]
	public void AnUnusedMissileIsGoneInHalfASecond ()
	{
		Scene.Load (6);
		fireController guns = Scene.Add<fireController> (Scene.Make ("launcher"));
		guns.bulletPos = guns.transform;
		guns.Missile = Scene.Prefab ("missile");
		TimeController clock = Scene.Add<TimeController> (Scene.Make ("clock"));
		clock.enabled = false;
		clock.btn_Fire ();
		// Releasing straight after firing means no missile is left 0.1 s later.
		clock.btn_Fired ();
		Scene.Run (0.1f);
		Assert.False (GameObject.Find ("missile(Clone)"));
		clock.btn_Fire ();
		// A missile fired without a release is still there at 0.45 s and gone by 0.55 s.
		Scene.Run (0.45f);
		Assert.True (GameObject.Find ("missile(Clone)"));
		Scene.Run (0.1f);
		Assert.False (GameObject.Find ("missile(Clone)"));
	}

	[Fact]
	public void SoldiersCostAPointEach3sUntilTheFailedMenuOpens ()
	{
		Scene.Load (7);
		GameObject player = Scene.Make ("Player", "Player");
		player.AddComponent<AudioSource> ();
		PlayerHealthScript health = Scene.Add<PlayerHealthScript> (player);
		health.playerhealth = new Transform[10];
		for (int i = 0; i < 10; i++)
			health.playerhealth [i] = Scene.Make ("point").transform;
		health.Cam = Scene.cam;
		health.dia_missionFailed.SetActive (false);
		health.button_level = Scene.Button ("levels", 0);
		GameObject soldier = Scene.Make ("soldier", "Untagged", 0, 0, 12);
		soldier.AddComponent<Animation> ();
		soldier.AddComponent<AudioSource> ();
		StillEnemy still = soldier.AddComponent<StillEnemy> ();
		still.Myself = soldier.transform;
		// The soldier starts at z 12 with farDist 10 and is expected to walk in to about z 10.2
		// within 2 s, then start firing.
		still.farDist = 10;
		still.animationPlay = "walk";

		Scene.Run (2);
		Assert.InRange (soldier.transform.position.z, 10.15f, 10.25f);
		Assert.True (soldier.GetComponent<Animation> ().IsPlaying ("walk"));
		Scene.Run (1);
		Assert.True (soldier.GetComponent<Animation> ().IsPlaying ("Fire_standing"));
		Assert.True (soldier.GetComponent<AudioSource> ().isPlaying);
		Scene.Run (2);
		// The last point goes between 5 and 5.5 s. The rest follow 3 s apart, so the tenth is lost
		// by about 32.5 s, inside the 33 s run so far.
		Assert.True (health.playerhealth [9].gameObject.activeSelf);
		Scene.Run (0.5f);
		Assert.False (health.playerhealth [9].gameObject.activeSelf);
		Assert.True (health.playerhealth [8].gameObject.activeSelf);
		Scene.Run (27.5f);
		Assert.False (health.playerhealth [0].gameObject.activeSelf);
		Assert.True (health.dia_missionFailed.activeSelf && PlayerHealthScript.isGameOver);
		Scene.Run (4);
		// The time scale is zeroed first so the click can be seen to restore it to 1 while it
		// loads level 2.
		Time.timeScale = 0;
		Scene.Click (health.button_level);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Theory]
	[InlineData (0, 7)]
	[InlineData (2, 0)]
	public void FailedMenuRestartsOrGoesToMain (float x, int level)
	{
		Scene.Load (7);
		PlayerHealthScript health = Scene.Add<PlayerHealthScript> (Scene.Make ("Player", "Player"));
		health.gameObject.AddComponent<AudioSource> ();
		health.playerhealth = new Transform[10];
		for (int i = 0; i < 10; i++)
			health.playerhealth [i] = Scene.Make ("point").transform;
		health.Cam = Scene.cam;
		health.button_rest = Scene.Button ("restart", 0);
		health.button_main = Scene.Button ("main", 2);
		Scene.Run (0.1f);
		// Restart before any failure reloads level 7 and leaves the component alive.
		Scene.Click (health.button_rest);
		Assert.Equal (7, Application.loadedLevel);
		Assert.True (health);
		// Eleven reductions, one more than the ten points, open the failed menu; x picks which of
		// its buttons is clicked.
		for (int i = 0; i < 11; i++)
			health.HealthReduce ();
		Scene.Click (GameObject.Find (x == 0 ? "restart" : "main"));
		Assert.Equal (level, Application.loadedLevel);
		Assert.False (health);
	}

	[Fact]
	public void EnemiesMoveByTheirRules ()
	{
		Scene.Load (3);
		// The player stands at z 8, so the chaser, the far enemy, the stalker and the idle one are
		// 8, 20, 6 and 1 m away.
		Scene.Make ("Player", "Player", 0, 0, 8);
		GameObject chaser = Scene.Make ("chaser");
		chaser.AddComponent<EnemyMovement> ();
		GameObject far = Scene.Make ("far", "Untagged", 0, 0, -12);
		far.AddComponent<EnemyMovement> ();
		GameObject stalker = Scene.Make ("stalker", "Untagged", 0, 0, 2);
		EnemyMovement2 band = stalker.AddComponent<EnemyMovement2> ();
		band.minRange = 2;
		band.maxRange = 10;
		GameObject idle = Scene.Make ("idle", "Untagged", 0, 0, 7);
		EnemyMovement2 near = idle.AddComponent<EnemyMovement2> ();
		near.minRange = 2;
		near.maxRange = 10;
		// The ground's top face is at y 0, which is where the wanderer is expected to settle from
		// y 2.
		GameObject ground = Scene.Make ("ground", "scene", 0, -0.5f, 0);
		ground.transform.localScale = new Vector3 (500, 1, 500);
		ground.AddComponent<BoxCollider> ();
		GameObject wanderer = Scene.Make ("wanderer", "Untagged", 3, 2, 3);
		wanderer.AddComponent<Animation> ();
		Enemy2 zombie = wanderer.AddComponent<Enemy2> ();
		zombie.Myself = wanderer.transform;
		zombie.animationPlay = "walk";

		Scene.Run (1);
		Assert.InRange (chaser.transform.position.z, 2.9f, 3.1f);
		Assert.Equal (-12, far.transform.position.z);
		// The stalker is inside its 2 to 10 m band and closes in to about z 3; the idle one is
		// nearer than minRange and stays put.
		Assert.InRange (stalker.transform.position.z, 2.9f, 3.1f);
		Assert.InRange (idle.transform.position.z, 6.9f, 7.1f);
		Assert.InRange (wanderer.transform.position.y, 0, 0.01f);
		// The bounds allow a value drawn between 100 and 499, less the 59 to 60 counted off in one
		// second.
		Assert.InRange (zombie.timethink, 100 - 60, 499 - 59);
		Assert.Equal (0, zombie.targetPosition.y);
		Assert.InRange (zombie.targetPosition.x, -200, 199);
		Assert.True (wanderer.GetComponent<Animation> ().IsPlaying ("walk"));
	}

	[Fact]
	public void ReturnFiresAtMostTwiceASecondAndBulletsRemoveTheirTarget ()
	{
		Scene.Load (3);
		EnemybulletShooter shooter = Scene.Make ("shooter").AddComponent<EnemybulletShooter> ();
		shooter.spawner = Scene.Make ("spawner", "Untagged", 0, 1, 0).transform;
		shooter.bullet = Scene.Prefab ("bullet").transform;
		shooter.bullet.tag = "Respawn";
		shooter.bullet.gameObject.AddComponent<Rigidbody> ();
		// 66 frames of 1/60 s is 1.1 s of holding return, and only two bullets are expected, not
		// one per frame.
		for (int i = 0; i < 66; i++) {
			Input.PressKey ("return");
			Scene.Run (1f / 60);
		}
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Respawn").Length);
		GameObject target = Scene.Make ("target");
		target.AddComponent<CollisionDetection> ();
		GameObject bullet = GameObject.Find ("bullet(Clone)");
		Assert.Equal (100, bullet.GetComponent<Rigidbody> ().velocity.z);
		// A collider tagged "Respawn" leaves the target in place; once retagged "Bullet", the
		// target is expected to be gone between 0.75 and 0.85 s.
		target.SendMessage ("OnCollisionEnter", new Collision (bullet.AddComponent<BoxCollider> ()));
		Assert.True (target);
		bullet.tag = "Bullet";
		target.SendMessage ("OnCollisionEnter", new Collision (bullet.GetComponent<BoxCollider> ()));
		Scene.Run (0.75f);
		Assert.True (target);
		Scene.Run (0.1f);
		Assert.False (target);
	}
}
