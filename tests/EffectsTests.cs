/*
 * Checks the effect and HUD scripts: health bars, sound volume by distance, typed and floating
 * text, a grenade fuse, spawners, timed removal, spinning scenery, followers and gizmo paths. Each
 * test loads a level, builds the few objects a script needs, runs simulated time and reads
 * transforms, statics, audio or text. Reflection is used where the type under test is a parameter
 * or the value is private. Turned is the helper behind the scenery test, and the headshot test
 * relies on iTween's sine-eased MoveTo and its oncomplete message.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class EffectsTests
{
	[Fact]
	public void FireDrainsTheBarAndFlashesTheBloodScreenUntilTheBarHides ()
	{
		Scene.Load (5);
		bar health = Scene.Add<bar> (Scene.Make ("bar"));
		// All four static flags start true so that the first run shows the bar clearing them.
		charterstop.lifeBarChecker = CharterScript.lifeBarChecker = charterscript5.lifeBarChecker = bar.barstop = true;
		Scene.Run (0.1f);
		Assert.False (charterstop.lifeBarChecker || CharterScript.lifeBarChecker || charterscript5.lifeBarChecker || bar.barstop);
		Assert.Equal (0.73191f, health.transform.localScale.x);
		// An object tagged "chunks" drains the bar: 0.1 s later the width is down six steps of
		// 0.003, and the blood screen and both static flags are on, until the screen hides within
		// a further 0.2 s.
		GameObject fire = Scene.Make ("fire", "chunks");
		Scene.Run (0.1f);
		Assert.Equal (0.73191f - 6 * 0.003f, health.transform.localScale.x, 4);
		Assert.True (health.bloodscreen.activeSelf && bar.healtbtnchecker && bar.bloodchecker);
		Scene.Run (0.2f);
		Assert.False (health.bloodscreen.activeSelf);

		// Without onblood, healthbtn is expected to take the width down to 18 steps below the
		// start; with onblood set it restores the full width and hides the button.
		health.gameObject.SendMessage ("healthbtn");
		Assert.Equal (0.73191f - 18 * 0.003f, health.transform.localScale.x, 4);
		bar.onblood = true;
		health.gameObject.SendMessage ("healthbtn");
		Assert.Equal (0.73191f, health.transform.localScale.x);
		Assert.False (health.btnhealth.activeSelf);

		// With the fire gone the bar stays full; a new fire is expected to drain it until, by 4.2
		// s, the bar object is deactivated and barstop is set.
		UnityEngine.Object.Destroy (fire);
		Scene.Run (0.5f);
		Assert.False (health.bloodscreen.activeSelf || bar.bloodchecker);
		Assert.Equal (0.73191f, health.transform.localScale.x);
		Scene.Make ("fire", "chunks");
		Scene.Run (4.2f);
		Assert.False (health.gameObject.activeSelf);
		Assert.True (bar.barstop);
	}

	[Theory]
	[InlineData (210, 0)]
	[InlineData (202, 0.5f)]
	[InlineData (190, 0.1f)]
	[InlineData (100, 0.6f)]
	[InlineData (35, 0.9f)]
	[InlineData (20, 1)]
	public void BombVolumeFollowsDistanceBands (float distance, float volume)
	{
		Scene.Load (11);
		// The distance is given as the bomb's x position.
		bombDistance bomb = Scene.Add<bombDistance> (Scene.Make ("bomb", "Untagged", distance));
		bomb.bombSound.AddComponent<AudioSource> ().volume = 0.5f;
		Scene.Run (0.1f);
		// At 202 the volume stays at the 0.5 preset here, so that band leaves it alone; the other
		// bands set fixed values, from 0 past 205 to 1 near.
		Assert.Equal (volume, bomb.bombSound.GetComponent<AudioSource> ().volume);
		Assert.Equal (distance, bombDistance.distance);
	}

	[Fact]
	public void PlayerToCubeDistanceIsKept ()
	{
		Scene.Load (11);
		distanceCalculater meter = Scene.Add<distanceCalculater> (Scene.Make ("meter"));
		meter.distanceCube.transform.position = new Vector3 (3, 4, 0);
		Scene.Run (0.1f);
		// The cube sits on a 3-4-5 triangle from the origin, so the kept distance is 5.
		Assert.Equal (5, distanceCalculater.distance);
	}

	[Fact]
	public void IntroLineTypesOutThenHides ()
	{
		Scene.Load (3);
		MessageText message = Scene.Make ("message").AddComponent<MessageText> ();
		message.gameObject.AddComponent<AudioSource> ();
		message.TM = Scene.Make ("line").AddComponent<TextMesh> ();
		Scene.Run (0.12f);
		// The line types out a letter at a time: "R" by 0.12 s, "Resc" by 0.42 s, the full line by
		// 2.72 s, and it hides between 4.62 and 4.82 s.
		Assert.Equal ("R", message.TM.text);
		Scene.Run (0.3f);
		Assert.Equal ("Resc", message.TM.text);
		Scene.Run (2.3f);
		Assert.Equal ("Rescue the Area from Enemy", message.TM.text);
		Scene.Run (1.9f);
		Assert.True (message.TM.gameObject.activeSelf);
		Scene.Run (0.2f);
		Assert.False (message.TM.gameObject.activeSelf);
	}

	[Fact]
	public void HeadshotPopupFloatsUpThenHides ()
	{
		Scene.Load (3);
		ScoreCalculator score = Scene.Add<ScoreCalculator> (Scene.Make ("score"));
		Transform popup = score.HeadShotScore.transform;
		popup.parent = Scene.Make ("hud", "Untagged", 0, 100, 0).transform;
		popup.localPosition = new Vector3 (0, 10, 0);
		Scene.Run (0.1f);
		score.ScoreCalculateHeadShot ();
		// Score is private, so it is read by reflection; one headshot is worth 300.
		Assert.Equal (300, typeof (ScoreCalculator).GetField ("Score", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue (score));
		Scene.Run (1);
		// Halfway through the 2 s move, the sine ease gives (1 - cos(π × 0.5)) / 2 = 0.5, so the
		// popup is halfway from 10 to 15.25125.
		Assert.Equal (10 + 5.25125f / 2, popup.localPosition.y, 2);
		Scene.Run (0.95f);
		Assert.True (popup.gameObject.activeSelf);
		Scene.Run (0.1f);
		// By 2.05 s the move has ended at its target and its oncomplete message has hidden the
		// popup.
		Assert.Equal (15.25125f, popup.localPosition.y, 4);
		Assert.False (popup.gameObject.activeSelf);
		score.ScoreCalculateHeadShot ();
		// A new headshot puts the popup back at 10 and shows it.
		Assert.Equal (10, popup.localPosition.y, 4);
		Assert.True (popup.gameObject.activeSelf);

		// Two headshots 1 s apart, then one more once the popup has hidden: it floats the full 2 s.
		Scene.Run (1);
		score.ScoreCalculateHeadShot ();
		Scene.Run (2.05f);
		Assert.False (popup.gameObject.activeSelf);
		score.ScoreCalculateHeadShot ();
		Scene.Run (1.5f);
		Assert.True (popup.gameObject.activeSelf);
		// MoveTo destroys the running iTween before adding a new one, so a single component is
		// expected.
		Assert.Single (popup.GetComponents<iTween> ());
		Scene.Run (0.55f);
		Assert.Equal (15.25125f, popup.localPosition.y, 4);
		Assert.False (popup.gameObject.activeSelf);
	}

	[Fact]
	public void GrenadeBlastsAt1Point5sAndHidesAt3s ()
	{
		Scene.Load (3);
		GameObject grenade = Scene.Make ("grenade", "Untagged", 4, 0, 0);
		grenade.AddComponent<AudioSource> ();
		gernatee fuse = Scene.Add<gernatee> (grenade);
		fuse.chunks = Scene.Prefab ("blast");
		fuse.blast = new AudioClip ();
		Scene.Run (1.45f);
		Assert.True (gernatee.grenadestart);
		Assert.False (GameObject.Find ("blast(Clone)"));
		Scene.Run (0.1f);
		// The blast clone appears between 1.45 and 1.55 s at the grenade's x of 4, the blast clip
		// is set and grenadestart clears; the grenade hides between 2.95 and 3.05 s.
		Assert.Equal (4, GameObject.Find ("blast(Clone)").transform.position.x);
		Assert.Same (fuse.blast, grenade.GetComponent<AudioSource> ().clip);
		Assert.False (gernatee.grenadestart);
		Scene.Run (1.4f);
		Assert.True (grenade.activeSelf);
		Scene.Run (0.1f);
		Assert.False (grenade.activeSelf);
	}

	[Theory]
	[InlineData (typeof (gunparticles))]
	[InlineData (typeof (gunparticles1))]
	[InlineData (typeof (gunparticles2))]
	[InlineData (typeof (gunparticles3))]
	[InlineData (typeof (gunparticles4))]
	[InlineData (typeof (gunparticles5))]
	[InlineData (typeof (gunparticles6))]
	[InlineData (typeof (gunparticles7))]
	public void SpawnersSpawnOnceASecond (Type spawner)
	{
		Scene.Load (3);
		// The type comes in as a parameter, so the generic Scene.Add is built and called by
		// reflection.
		typeof (Scene).GetMethod ("Add").MakeGenericMethod (spawner).Invoke (null, new object[] { Scene.Make ("gun") });
		GameObject effect = GameObject.Find ("chunks") ?? GameObject.Find ("effect");
		effect.tag = "Respawn";
		// The spawned effect is tagged and put under a prefab object, and three tagged objects are
		// expected after 2.05 s.
		effect.transform.parent = Scene.Prefab ("assets").transform;
		Scene.Run (2.05f);
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("Respawn").Length);
	}

	[Fact]
	public void DestroyRemovesItsObjectAt0Point4s ()
	{
		Scene.Load (3);
		GameObject spark = Scene.Make ("spark");
		spark.AddComponent<destroy> ();
		Scene.Run (0.38f);
		Assert.True (spark);
		// The object must outlast 0.38 s and be gone by 0.43 s.
		Scene.Run (0.05f);
		Assert.False (spark);
	}

	/// <summary>
	/// Loads level 3, adds T, gives HelliRotor and slowrotate2 set speeds, runs the given time (one
	/// 1/60 s frame by default) and returns the Euler angles.
	/// </summary>
	static Vector3 Turned<T> (float seconds = 1f / 60) where T : MonoBehaviour, new ()
	{
		Scene.Load (3);
		Transform spinner = Scene.Make ("spinner").AddComponent<T> ().transform;
		if (spinner.GetComponent<HelliRotor> ())
			spinner.GetComponent<HelliRotor> ().rotationsPerMinute = 10;
		if (spinner.GetComponent<slowrotate2> ())
			spinner.GetComponent<slowrotate2> ().rotateSpeed = 90;
		Scene.Run (seconds);
		return spinner.rotation.eulerAngles;
	}

	[Fact]
	public void SceneryTurnsAsWritten ()
	{
		// 10 rpm is 60° a second, so 0.1 s turns HelliRotor 6°; slowrotate2 at 90° a second turns
		// 9° in the same time.
		Assert.Equal (6, Turned<HelliRotor> (0.1f).y, 2);
		Assert.Equal (50, Turned<heliBigFanRotate> ().y, 2);
		Assert.Equal (50, Turned<heliSmallFanRotate> ().x, 2);
		Assert.Equal (9, Turned<tyrerotate> ().x, 2);
		Assert.Equal (10, Turned<tyrerotate1> ().z, 2);
		Assert.Equal (10, Turned<tyrerotate2> ().y, 2);
		Assert.Equal (8, Turned<cuberotatecamera> (10f / 60).y, 2);
		Assert.Equal (9, Turned<slowrotate2> (0.1f).y, 2);
	}

	[Fact]
	public void DotsAndPodsFollowTheirTargetsAndPathsAreDrawn ()
	{
		Scene.Load (3);
		EnemyDot dot = Scene.Make ("dot", "Untagged", 0, 1, 2).AddComponent<EnemyDot> ();
		dot.enemyDot = Scene.Make ("enemy", "Untagged", 7, 9, 9).transform;
		targetpod pod = Scene.Add<targetpod> (Scene.Make ("pod"));
		targetpod1 pod1 = Scene.Add<targetpod1> (Scene.Make ("pod1"));
		pod.target1.transform.position = new Vector3 (0, 0, 5);
		pod.target2.transform.position = new Vector3 (5, 0, 0);
		pod1.target3.transform.position = new Vector3 (-5, 0, 0);
		GameObject path = Scene.Make ("path");
		path.AddComponent<PathShow> ();
		for (int i = 1; i <= 3; i++)
			Scene.Make ("waypoint", "Untagged", i, 0, 0).transform.parent = path.transform;
		Scene.Run (0.1f);
		// The dot takes only the enemy's x and keeps its own y and z: (7, 1, 2).
		Assert.Equal (new Vector3 (7, 1, 2), dot.transform.position);
		Assert.Equal (1, pod.transform.forward.z, 3);
		// Counter 2 turns the pod toward target2 at +x and counter 3 turns pod1 toward target3 at
		// -x.
		targetpod.targetCounter = 2;
		targetpod1.targetCounter = 3;
		Scene.Run (0.1f);
		Assert.Equal (1, pod.transform.forward.x, 3);
		Assert.Equal (-1, pod1.transform.forward.x, 3);
		// With the counters moved past those values, and target2 moved, both keep their last
		// facing.
		targetpod.targetCounter = 3;
		targetpod1.targetCounter = 4;
		pod.target2.transform.position = new Vector3 (0, 0, -5);
		Scene.Run (0.1f);
		Assert.Equal (1, pod.transform.forward.x, 3);
		Assert.Equal (-1, pod1.transform.forward.x, 3);

		Gizmos.lines.Clear ();
		path.SendMessage ("OnDrawGizmos");
		// Three waypoints give two segments, each joining neighbours in child order.
		Assert.Equal (2, Gizmos.lines.Count);
		Assert.Equal (new[] { new Vector3 (1, 0, 0), new Vector3 (2, 0, 0) }, Gizmos.lines [0]);
		Assert.Equal (new[] { new Vector3 (2, 0, 0), new Vector3 (3, 0, 0) }, Gizmos.lines [1]);
	}

	[Fact]
	public void ReturnSwitchesOffTheOtherBehavioursAndLogsTheListsFirstEntry ()
	{
		Scene.Load (3);
		GameObject heli = Scene.Make ("heli");
		NewBehaviourScript1 names = heli.AddComponent<NewBehaviourScript1> ();
		HelliEffect effect = heli.AddComponent<HelliEffect> ();
		HelliRotor rotor = heli.AddComponent<HelliRotor> ();
		heli.AddComponent<Rigidbody> ();
		Scene.Run (0.1f);
		StringWriter log = new StringWriter ();
		TextWriter console = Console.Out;
		// Console output is captured so the logged lines can be checked, then restored straight
		// after the frame.
		Console.SetOut (log);
		Input.PressKey ("return");
		Scene.Run (1f / 60);
		Console.SetOut (console);
		// Return is expected to turn off the rotor and NewBehaviourScript1 while HelliEffect stays
		// on.
		Assert.False (rotor.enabled || names.enabled);
		Assert.True (effect.enabled);
		Assert.Contains ("Transform is here", log.ToString ());
		Assert.Contains ("Robin And sasha in love", log.ToString ());
	}
}
