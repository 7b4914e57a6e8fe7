/*
 * Checks how the flying player's controller handles touching the girl, landing, rescue zones and
 * the finish, level by level. Rescue builds the player with 18 children and the girl with 3,
 * because the checks read child 17 of the player and child 2 of the girl. It fills the controller
 * and the dialogs with shared objects through Scene.Add. Touch imitates a character controller hit
 * by sending OnControllerColliderHit with the thing's collider, and adds a box collider when the
 * thing has none.
 */
using UnityEngine;
using Xunit;

public class RescueTests
{
	// The flying player with his 18 parts, the girl to rescue with her 3, and the level's dialogs.
	static playerControll Rescue (int level, out GameDialogs dialogs)
	{
		Scene.Load (level);
		GameObject player = Scene.Make ("Player", "Player", 0, 100, 0);
		player.AddComponent<Animation> ();
		for (int i = 0; i < 18; i++)
			Scene.Make ("part" + i).transform.parent = player.transform;
		playerControll control = Scene.Add<playerControll> (player);
		control.rescueGirl.tag = "rescueGirl";
		control.rescueGirl.AddComponent<Animation> ();
		control.rescueGirl.AddComponent<BoxCollider> ();
		for (int i = 0; i < 3; i++)
			Scene.Make ("girlPart" + i).transform.parent = control.rescueGirl.transform;
		control.rescueGirl.transform.GetChild (2).gameObject.AddComponent<AudioSource> ();
		control.btnPause.AddComponent<BoxCollider> ();
		control.spiderGirl.SetActive (false);
		// The ray cube sits just below and ahead of the player, and the carried girl is expected
		// to move to its position.
		control.rayCube.transform.position = new Vector3 (0, 99, 1);
		dialogs = Scene.Add<GameDialogs> (Scene.cam.gameObject);
		// The dialogs use this player rather than one made by Scene.Add.
		dialogs.Player = player;
		dialogs.success.SetActive (false);
		Scene.Add<targetpod> (Scene.Make ("pod"));
		Scene.Run (0.1f);
		return control;
	}

	static void Touch (playerControll control, GameObject thing)
	{
		control.gameObject.SendMessage ("OnControllerColliderHit", new ControllerColliderHit (thing.GetComponent<Collider> () ?? thing.AddComponent<BoxCollider> ()));
	}

	[Fact]
	public void TheGirlRescuedInLevel3DancesAndSucceedsAfterLanding ()
	{
		GameDialogs dialogs;
		playerControll control = Rescue (3, out dialogs);
		// In scene 3, touching the girl carries her: she is hidden, parented to the player at the
		// ray cube's position and retagged done, and the target count goes to 2.
		Touch (control, control.rescueGirl);
		Assert.True (playerControll.isGirlRescued && control.spiderGirl.activeSelf);
		Assert.False (control.rescueGirl.activeSelf);
		Assert.Same (control.transform, control.rescueGirl.transform.parent);
		Assert.Equal (new Vector3 (0, 99, 1), control.rescueGirl.transform.position);
		Assert.Equal ("done", control.rescueGirl.tag);
		Assert.Equal (2, targetpod.targetCounter);

		// Landing sets her down dancing, hides the carried girl and child 17 of the player, and
		// disables pause and fly. Success opens between 3.9 and 4.1 s later.
		Touch (control, Scene.Make ("ground", "Ground"));
		Assert.False (playerControll.isGirlRescued || control.spiderGirl.activeSelf || control.transform.GetChild (17).gameObject.activeSelf);
		Assert.True (control.rescueGirl.activeSelf && control.rescueGirl.GetComponent<Animation> ().IsPlaying ("dance"));
		Assert.Same (control.spiderSound, control.rescueGirl.transform.GetChild (2).GetComponent<AudioSource> ().clip);
		Assert.False (control.btnPause.GetComponent<BoxCollider> ().enabled || control.btnFly.activeSelf);
		Scene.Run (3.9f);
		Assert.False (dialogs.success.activeSelf);
		Scene.Run (0.2f);
		Assert.True (dialogs.success.activeSelf);
	}

	[Theory]
	[InlineData (4, 0, 0)]
	[InlineData (5, 0, 2)]
	[InlineData (10, 0, 2)]
	[InlineData (9, 0, 3)]
	[InlineData (12, 0, 0)]
	[InlineData (12, 1, 2)]
	public void EachLevelRescuesByItsOwnRule (int level, int kills, int flag)
	{
		GameDialogs dialogs;
		playerControll control = Rescue (level, out dialogs);
		// The ray cube is hidden so the check can see whether a rescue turns it back on.
		control.rayCube.SetActive (false);
		// A flag of 0 means no rescue, 2 the second rescue flag and 3 the third. Scenes 5 and 10
		// set the second flag, 9 sets the third, and 12 rescues only after a kill.
		TimeController.enemyCounter = kills;
		Touch (control, control.rescueGirl);
		Assert.Equal (flag != 0, control.spiderGirl.activeSelf && control.rayCube.activeSelf);
		Assert.Equal (flag == 2, playerControll.isGirlRescued2);
		Assert.Equal (flag == 3, playerControll.isGirlRescued3);
		Assert.False (playerControll.isGirlRescued);
		// Whatever the rule, landing afterwards is expected to show the fly button.
		Touch (control, Scene.Make ("ground", "Ground"));
		Assert.True (control.btnFly.activeSelf);
	}

	[Fact]
	public void RescueZonesSwitchFlyingAndTheFinishSucceeds ()
	{
		GameDialogs dialogs;
		playerControll control = Rescue (6, out dialogs);
		Collider zone = Scene.Make ("zone", "rescue").AddComponent<BoxCollider> ();
		TimeController.spiderIsFlying = true;
		// Entering a zone tagged rescue stops flying and plays idle; leaving it resumes flying
		// with the fly animation.
		control.gameObject.SendMessage ("OnTriggerEnter", zone);
		Assert.False (TimeController.spiderIsFlying);
		Assert.True (control.GetComponent<Animation> ().IsPlaying ("idle"));
		control.gameObject.SendMessage ("OnTriggerExit", zone);
		Assert.True (TimeController.spiderIsFlying);
		Assert.True (control.GetComponent<Animation> ().IsPlaying ("fly"));
		control.gameObject.SendMessage ("OnTriggerEnter", Scene.Make ("finish", "Finish").AddComponent<BoxCollider> ());
		// The finish opens success between 0.25 and 0.35 s later and freezes time.
		Scene.Run (0.25f);
		Assert.False (dialogs.success.activeSelf);
		Scene.Run (0.1f);
		Assert.True (dialogs.success.activeSelf);
		Assert.Equal (0, Time.timeScale);
	}
}
