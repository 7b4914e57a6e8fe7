// The host's part, which Unity plays in the game: builds level 3 (scene index 3) in code, with the
// real scripts on its objects, and plays it on the engine stand-in until a dialog opens.
using System;
using UnityEngine;

static class Program
{
	static GameObject Make (string name, Vector3 position = default (Vector3), string tag = "Untagged")
	{
		GameObject g = new GameObject (name);
		g.transform.position = position;
		g.tag = tag;
		return g;
	}

	static int Main ()
	{
		// Called from the host, outside any frame, the load runs at once and destroys every object
		// already in the scene, so it has to come before anything is built.
		Application.LoadLevel (3);

		GameObject player = Make ("Player", Vector3.zero, "Player");
		player.AddComponent<Animation> ();
		player.AddComponent<AudioSource> ();
		enemyDetector fighter = player.AddComponent<enemyDetector> ();
		player.AddComponent<DetectEnemyNum> ();
		player.AddComponent<LookAtTarget2> ();
		fighter.player = player;
		fighter.particleCube = Make ("particleCube", Vector3.forward);
		fighter.effect = Make ("punchEffect");
		fighter.effect.SetActive (false);
		fighter.newMaterial = new Material ();
		fighter.Enemies = new GameObject[15];

		// Four enemies, each on a path to the player from its own side, the next one farther off.
		Vector3[] sides = { Vector3.forward, Vector3.right, -Vector3.forward, Vector3.left };
		for (int i = 0; i < 4; i++) {
			// Enemy i+1 starts 10 + 25·i units out along its side: enemy1 at (0, 0, 10), enemy2 at
			// (35, 0, 0), enemy3 at (0, 0, -60) and enemy4 at (-85, 0, 0).
			GameObject enemy = Make ("enemy" + (i + 1), sides [i] * (10 + 25 * i), "Enemy");
			// The box collider takes its size from this scale, so rays see each enemy as a 1 × 2 ×
			// 1 box.
			enemy.transform.localScale = new Vector3 (1, 2, 1);
			enemy.AddComponent<BoxCollider> ();
			enemy.AddComponent<Animation> ();
			enemy.AddComponent<PlayerDetector> ().tag = i + 1;
			charterscript2 walker = enemy.AddComponent<charterscript2> ();
			// This is charterscript2's own number, which hides the component's string tag, so the
			// object keeps its "Enemy" tag.
			walker.tag = i + 1;
			walker.pathsGiven = Make ("path" + (i + 1));
			// The path's only child is a waypoint made at the origin, where the player stands.
			// charterscript2 skips index 0, the path itself, so each enemy walks straight at the
			// player.
			Make ("waypoint").transform.parent = walker.pathsGiven.transform;
			enemy.AddComponent<distanceMeter> ().player = player;
			enemy.AddComponent<LookAtTarget> ().enabled = false;
			GameObject body = Make ("body", enemy.transform.position);
			body.transform.parent = enemy.transform;
			foreach (string part in new[] { "head", "torso" }) {
				GameObject mesh = Make (part, enemy.transform.position);
				mesh.AddComponent<MeshRenderer> ();
				mesh.transform.parent = body.transform;
			}
			fighter.Enemies [i] = enemy;
		}

		Make ("healthBar").AddComponent<bar2> ();

		GameObject mainCamera = Make ("Main Camera", new Vector3 (0, 5, -10), "MainCamera");
		Camera cam = mainCamera.AddComponent<Camera> ();
		TimeController clock = mainCamera.AddComponent<TimeController> ();
		GameDialogs dialogs = mainCamera.AddComponent<GameDialogs> ();
		clock.cam = cam;
		clock.maincamera = mainCamera;
		clock.player = player;
		clock.timeTM = Make ("time").AddComponent<TextMesh> ();
		clock.eneCounter = Make ("kills").AddComponent<TextMesh> ();
		dialogs.Cam = cam;
		dialogs.Player = player;
		dialogs.success = Make ("success");
		dialogs.failed = Make ("failed");
		dialogs.timesup = Make ("timesup");
		GameObject[] shown = { dialogs.success, dialogs.failed, dialogs.timesup };
		// They start hidden, so the loop below can stop on the first dialog that a script shows.
		foreach (GameObject dialog in shown)
			dialog.SetActive (false);
		dialogs.allBG = Make ("allBG");
		dialogs.joystick = Make ("joystick");
		dialogs.btn_Character = Make ("btn_Character");
		dialogs.btn_Punch = Make ("btn_Punch");

		string said = "";
		// The loop runs at most 7200 frames of 1/60 s, which is two minutes of game time while
		// timeScale is 1. It ends early once any dialog is active.
		for (int frame = 0; frame < 60 * 120 && Array.TrueForAll (shown, d => !d.activeSelf); frame++) {
			// The punch button, pressed when an enemy stands in front within reach.
			if (player.activeSelf && enemyDetector.canPunch && enemyDetector.distance < 1.5f && DetectEnemyNum.target && DetectEnemyNum.target.GetComponent<BoxCollider> ().enabled)
				fighter.btn_Punch ();
			Application.Frame (1f / 60);
			string now = "kills " + clock.eneCounter.text + ", clock " + clock.timeTM.text;
			if (now != said)
				Console.WriteLine ("[" + Time.time.ToString ("F1") + " s] " + (said = now));
		}

		// Array.Find gives null when no dialog is open, and null tests false through Object's bool
		// conversion, so "none" is printed.
		GameObject opened = Array.Find (shown, d => d.activeSelf);
		Console.WriteLine ("dialog: " + (opened ? opened.name : "none"));
		Console.WriteLine ("kills: " + clock.eneCounter.text);
		Console.WriteLine ("cash: " + PlayerPrefs.GetInt ("myCash"));
		Console.WriteLine ("LevelOpen: " + PlayerPrefs.GetInt ("LevelOpen"));
		// The exit code is 0 only when the success dialog opened; failed, timesup or a run that
		// timed out give 1.
		return opened == dialogs.success ? 0 : 1;
	}
}
