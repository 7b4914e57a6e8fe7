/*
 * Exercises the helicopter scripts: raycast crash and landing-pad detection, the handover after a
 * collision, and the plane HP bar. Heli builds a heli at y 50 falling at 3 m/s with a radar child,
 * and Surface builds a box collider whose tag and name are the same. The crash theory gets its
 * dialogs from LevelTests.Level and checks the heli, its wreck and the failed dialog. The landing
 * test relies on enemy, sniper and joystick fields that Scene.Add fills in for bottomRaycast.
 */
using UnityEngine;
using Xunit;

public class HeliTests
{
	// A heli at y 50 with a radar child and a body whose wreck takes its velocity.
	static GameObject Heli ()
	{
		GameObject heli = Scene.Make ("heli", "Untagged", 0, 50, 0);
		// This downward velocity is expected to carry over to the wreck.
		heli.AddComponent<Rigidbody> ().velocity = new Vector3 (0, -3, 0);
		Scene.Make ("radar").AddComponent<RadarSystem> ().transform.parent = heli.transform;
		return heli;
	}

	static GameObject Surface (string tag, float x, float y, float z)
	{
		GameObject surface = Scene.Make (tag, tag, x, y, z);
		surface.AddComponent<BoxCollider> ();
		return surface;
	}

	[Theory]
	[InlineData (0, -2.5f, 0, true)]
	[InlineData (0, -4, 0, false)]
	[InlineData (-12.5f, 0, 0, true)]
	[InlineData (12.5f, 0, 0, true)]
	[InlineData (14, 0, 0, false)]
	public void ACrashSurfaceInReachDestroysTheHeli (float x, float y, float z, bool crashed)
	{
		GameDialogs dialogs;
		LevelTests.Level (9, out dialogs);
		GameObject heli = Heli ();
		GameObject wreck = Scene.Prefab ("wreck");
		wreck.AddComponent<Rigidbody> ();
		GameObject rays = Scene.Make ("rays", "Untagged", 0, 50, 0);
		rays.transform.parent = heli.transform;
		bottomRaycast bottom = rays.AddComponent<bottomRaycast> ();
		leftRaycast left = rays.AddComponent<leftRaycast> ();
		rightRaycast right = rays.AddComponent<rightRaycast> ();
		bottom.heli = left.heli = right.heli = heli;
		bottom.Effect = left.Effect = right.Effect = wreck;
		Surface ("crash", x, 50 + y, z);
		// A single 1/60 s frame, so the rays are checked once before the asserts.
		Application.Frame (1f / 60);
		Assert.Equal (!crashed, (bool)heli);
		Assert.Equal (crashed, (bool)GameObject.Find ("wreck(Clone)"));
		if (crashed)
			Assert.Equal (-3, GameObject.Find ("wreck(Clone)").GetComponent<Rigidbody> ().velocity.y);
		Scene.Run (0.9f);
		Assert.False (dialogs.failed.activeSelf);
		Scene.Run (0.2f);
		// The failed dialog is expected between 0.9 and 1.1 s after a crash, with time stopped;
		// without one, time runs on.
		Assert.Equal (crashed, dialogs.failed.activeSelf);
		Assert.Equal (crashed ? 0 : 1, Time.timeScale);
	}

	[Fact]
	public void LandingOnAPadSendsItsEnemiesRunningOnce ()
	{
		Scene.Load (9);
		GameObject heli = Heli ();
		Scene.Make ("Player", "Player", 0, 0, 0);
		bottomRaycast bottom = Scene.Add<bottomRaycast> (heli);
		bottom.heli = heli;
		// The other enemy fields are cleared so only ene1 and ene4 take part.
		bottom.ene2 = bottom.ene3 = bottom.ene5 = bottom.ene6 = null;
		bottom.sniperUI = new[] { Scene.Make ("scope"), Scene.Make ("fire") };
		foreach (GameObject ui in new[] { bottom.sniper, bottom.sniperUI [0], bottom.sniperUI [1] })
			ui.SetActive (false);
		foreach (GameObject enemy in new[] { bottom.ene1, bottom.ene4 }) {
			enemy.transform.position = new Vector3 (10, 0, 0);
			enemy.AddComponent<charterscript2> ();
			enemy.AddComponent<charterstop> ().enabled = false;
			enemy.AddComponent<Animation> ();
		}
		Transform pad = Surface ("heliPad", 0, 48, 0).transform;
		// The pad's 90° yaw is expected to be given to the heli when it lands.
		pad.rotation = Quaternion.Euler (0, 90, 0);
		Scene.Run (0.1f);
		// Landing retags the pad "done", turns off the radar, shows the sniper and its UI, hides
		// the joysticks and sends ene1 running.
		Assert.Equal ("done", pad.tag);
		Assert.Equal (90, heli.transform.rotation.eulerAngles.y, 2);
		Assert.False (heli.transform.GetChild (0).GetComponent<RadarSystem> ().enabled);
		Assert.True (bottom.sniper.activeSelf && bottom.sniperUI [0].activeSelf && bottom.sniperUI [1].activeSelf);
		Assert.False (bottom.joy1.activeSelf || bottom.joy2.activeSelf);
		Assert.False (bottom.ene1.GetComponent<charterscript2> ().enabled);
		Assert.True (bottom.ene1.GetComponent<Animation> ().IsPlaying ("run"));
		Assert.False (charterstop.lifeBarChecker);
		Scene.Run (2);
		// In 2 s ene1 runs from x 10 to about 1.45, then stops its animation and sets
		// lifeBarChecker.
		Assert.InRange (bottom.ene1.transform.position.x, 1.4f, 1.5f);
		Assert.True (charterstop.lifeBarChecker);
		Assert.False (bottom.ene1.GetComponent<Animation> ().isPlaying);

		// Retagging as "heliPad2" triggers the second pad, which switches on ene4's charterstop;
		// the "done" tag is what keeps each pad from firing twice.
		pad.tag = "heliPad2";
		Scene.Run (0.1f);
		Assert.Equal ("done", pad.tag);
		Assert.True (bottom.ene4.GetComponent<charterstop> ().enabled);
		Assert.True (bottom.ene4.GetComponent<Animation> ().IsPlaying ("run"));
	}

	[Fact]
	public void ACollisionHandsControlOverAndStopsTheRotor ()
	{
		Scene.Load (9);
		GameObject heli = Heli ();
		AudioSource music = heli.AddComponent<AudioSource> ();
		HelliFollow follow = heli.AddComponent<HelliFollow> ();
		follow.target = Scene.Make ("pilot").transform;
		follow.target.gameObject.AddComponent<FPSInputController> ().enabled = false;
		follow.target2 = Scene.Make ("rotor").transform;
		HelliRotor rotor = follow.target2.gameObject.AddComponent<HelliRotor> ();
		rotor.rotationsPerMinute = 10;
		Scene.Run (0.1f);
		// At 10 rpm the rotor turns 6° in 0.1 s.
		Assert.Equal (6, rotor.transform.rotation.eulerAngles.y, 1);
		// A collision is expected to enable the pilot's controller, make the heli kinematic and
		// start the music fade.
		heli.SendMessage ("OnCollisionEnter", new Collision (Surface ("ground", 0, 0, 0).GetComponent<Collider> ()));
		Assert.True (follow.target.GetComponent<FPSInputController> ().enabled);
		Assert.True (heli.GetComponent<Rigidbody> ().isKinematic && follow.fadeOutMusicCheck);
		Scene.Run (2.9f);
		Assert.True (rotor.enabled);
		Scene.Run (0.2f);
		// The rotor stops between 3.0 and 3.2 s after the hit and keeps its angle afterwards.
		Assert.False (rotor.enabled);
		float stopped = rotor.transform.rotation.eulerAngles.y;
		Scene.Run (1.3f);
		Assert.Equal (stopped, rotor.transform.rotation.eulerAngles.y);
		Assert.True (follow.fadeOutMusicCheck);
		Assert.InRange (music.volume, 0.1f, 0.2f);
		Scene.Run (0.2f);
		Assert.False (follow.fadeOutMusicCheck);
		// The fade is still on at 4.4 s with volume between 0.1 and 0.2, and ends by 4.6 s near
		// 0.1.
		Assert.InRange (music.volume, 0.1f - 0.2f / 60, 0.1f);
	}

	[Theory]
	[InlineData (80, 0.7f)]
	[InlineData (65, 0.65f)]
	[InlineData (55, 0.6f)]
	[InlineData (45, 0.55f)]
	[InlineData (35, 0.45f)]
	[InlineData (25, 0.35f)]
	[InlineData (15, 0.25f)]
	[InlineData (10, 0.15f)]
	[InlineData (5, 0)]
	[InlineData (95, 1)]
	public void PlaneBarFollowsHpBands (int hp, float width)
	{
		Scene.Load (10);
		planeHeath bar = Scene.Make ("bar").AddComponent<planeHeath> ();
		bar.fighter = Scene.Make ("fighter");
		bar.fighter.AddComponent<DamageManager> ().HP = hp;
		Scene.Run (0.1f);
		// HP bands map to fixed widths: 95 gives a full bar, 5 an empty one.
		Assert.Equal (width, bar.transform.localScale.x);
	}
}
