/*
 * Drives level scenes frame by frame through the Scene helpers and checks the countdown clock, the
 * end-of-level and pause dialogs, their buttons, the fly button, the elapsed-time timer and the
 * back key. Level puts a TimeController and a GameDialogs on the camera, and Scene.Add fills their
 * object fields, so fields with the same name share one object. Level also hides every dialog at
 * the start, so a test can tell when one opens. Each test loads a fresh level first, because
 * Scene.Load clears saved prefs and resets time scale, volume and platform. Static counters such
 * as enemyCounter are set directly by the tests, and Run(0.1f) is six frames of 1/60 s.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	// The main camera's clock and dialogs, as a level has them.
	internal static TimeController Level (int level, out GameDialogs dialogs)
	{
		Scene.Load (level);
		TimeController clock = Scene.Add<TimeController> (Scene.cam.gameObject);
		dialogs = Scene.Add<GameDialogs> (Scene.cam.gameObject);
		// Scene.Add fills only GameObject and TextMesh fields, so the camera references are set by
		// hand.
		clock.cam = dialogs.Cam = Scene.cam;
		clock.maincamera = Scene.cam.gameObject;
		// The fly test reads which animation plays on clock.player through this component.
		clock.player.AddComponent<Animation> ();
		dialogs.Player.AddComponent<Animation> ();
		// Scene.Make creates objects active, so the dialogs are hidden here and any that shows
		// later was opened by the code under test.
		foreach (GameObject d in new[] { dialogs.success, dialogs.failed, dialogs.timesup, dialogs.paused, dialogs.refill, dialogs.gameover })
			d.SetActive (false);
		return clock;
	}

	[Fact]
	public void ClockCountsDownAndTimeUpOpensOnce ()
	{
		GameDialogs dialogs;
		TimeController clock = Level (2, out dialogs);
		// The interstitial count is static and carries over between tests, so it is compared with
		// its value on entry instead of with zero.
		int ads = AdMob.interstitialsShown;
		Scene.Run (2.5f);
		// After 2.5 s of play, the 100-second limit of scene 2 is expected to read 97.
		Assert.Equal ("97 / 100", clock.timeTM.text);
		// 98 more seconds pass the limit, so the time-up dialog opens, time freezes and the
		// joystick hides.
		Scene.Run (98);
		Assert.True (dialogs.timesup.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.False (dialogs.joystick.activeSelf);
		Assert.Equal (ads + 1, AdMob.interstitialsShown);
		// The dialog is hidden by hand and another second is run to check that it is not reopened.
		dialogs.timesup.SetActive (false);
		Scene.Run (1);
		Assert.False (dialogs.timesup.activeSelf);
	}

	[Fact]
	public void FourKillsOpenSuccessOnceWithOneAd ()
	{
		GameDialogs dialogs;
		Level (3, out dialogs);
		// A few frames first let the level start before the kill count is set.
		Scene.Run (0.1f);
		int ads = AdMob.interstitialsShown;
		// Scene 3 needs four kills, the scene index plus one.
		TimeController.enemyCounter = 4;
		// The success dialog is expected between 1.4 s (84 frames) and 1.6 s (96 frames) after the
		// target is reached.
		Scene.Run (1.4f);
		Assert.False (dialogs.success.activeSelf);
		Scene.Run (0.2f);
		Assert.True (dialogs.success.activeSelf);
		Scene.Run (3);
		dialogs.Dia_Failed ();
		// Scene.Load cleared the prefs, so 100 cash is the reward of a single success. LevelOpen
		// is saved as the scene index minus one: 2 here and 11 for scene 12.
		Assert.Equal (100, PlayerPrefs.GetInt ("myCash"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.Equal (ads + 1, AdMob.interstitialsShown);
	}

	[Fact]
	public void APauseDelaysTheSuccessDialog ()
	{
		GameDialogs dialogs;
		Level (3, out dialogs);
		Scene.Run (0.1f);
		TimeController.enemyCounter = 4;
		Scene.Run (1);
		// At time scale zero the five seconds add no game time, so the delay stays at the 1 s
		// spent before the pause. The 0.6 s after resuming brings it to 1.6 s, the end of the
		// window found above.
		Time.timeScale = 0;
		Scene.Run (5);
		Assert.False (dialogs.success.activeSelf);
		Time.timeScale = 1;
		Scene.Run (0.6f);
		Assert.True (dialogs.success.activeSelf);
	}

	[Fact]
	public void KillTargetIsTheSceneIndexPlusOne ()
	{
		GameDialogs dialogs;
		Level (12, out dialogs);
		Scene.Run (0.1f);
		// Scene 12 needs 13 kills, so 12 kills leave the dialog closed after two seconds.
		TimeController.enemyCounter = 12;
		Scene.Run (2);
		Assert.False (dialogs.success.activeSelf);
		TimeController.enemyCounter = 13;
		Scene.Run (2);
		Assert.True (dialogs.success.activeSelf);
		Assert.Equal (11, PlayerPrefs.GetInt ("LevelOpen"));
	}

	[Fact]
	public void DialogButtonsDoWhatTheySay ()
	{
		GameDialogs dialogs;
		TimeController clock = Level (5, out dialogs);
		// The clock is disabled so that its countdown and kill check open no dialog here; the play
		// button is expected to enable it again.
		clock.enabled = false;
		// The Paused object sits at x = 20, away from the button row; the play button is expected
		// to turn its collider back on.
		Scene.Button ("Paused", 20).AddComponent<BoxCollider> ().enabled = false;
		// The buttons are two units apart on x, so a click at one button's position hits no other.
		GameObject[] buttons = { Scene.Button ("Button_refill", 0), Scene.Button ("Button_resume", 2), Scene.Button ("play", 4), Scene.Button ("Button_Exit", 6) };
		Scene.Run (0.1f);

		dialogs.Dia_refill (true);
		Assert.True (dialogs.refill.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Scene.Click (buttons [0]);
		Assert.False (dialogs.refill.activeSelf);
		Assert.True (GameDialogs.refillChecker && !bar.gamepaused);
		Assert.Equal (1, Time.timeScale);

		// Pausing also hides the joystick, and resume brings it back along with the clock.
		dialogs.Dia_Paused (true);
		Assert.True (dialogs.paused.activeSelf);
		Assert.False (dialogs.joystick.activeSelf);
		Scene.Click (buttons [1]);
		Assert.False (dialogs.paused.activeSelf);
		Assert.True (dialogs.joystick.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.True (clock.enabled && !bar.gamepaused);

		// The clock is disabled and the player hidden again, so the test can see the play button
		// turn both back on.
		clock.enabled = false;
		dialogs.Player.SetActive (false);
		Scene.Click (buttons [2]);
		Assert.False (dialogs.MD.activeSelf);
		Assert.True (GameObject.Find ("Paused").GetComponent<BoxCollider> ().enabled);
		Assert.True (clock.enabled && dialogs.Player.activeSelf && dialogs.btn_Punch.activeSelf);

		// Dia_Failed marks the game paused, and the game-over dialog can then open on top of it.
		dialogs.Dia_Failed ();
		Assert.True (dialogs.failed.activeSelf && TimeController.isGamePaused);
		dialogs.Dia_GameOver ();
		Assert.True (dialogs.gameover.activeSelf);

		// Exit is expected to quit after a delay: the game still runs on the click frame and has
		// stopped within 0.5 s.
		Scene.Click (buttons [3]);
		Assert.True (Application.isPlaying);
		Scene.Run (0.5f);
		Assert.False (Application.isPlaying);
	}

	[Theory]
	[InlineData ("Button_restart", 5)]
	[InlineData ("Button_main", 0)]
	[InlineData ("Button_next", 6)]
	[InlineData ("home", 0)]
	public void DialogButtonsLoadTheirLevel (string button, int level)
	{
		GameDialogs dialogs;
		// The clock is disabled so that only the clicked button changes the level.
		Level (5, out dialogs).enabled = false;
		Scene.Run (0.1f);
		// Each button is the only one at x = 0. Restart reloads scene 5, next loads 6, and main
		// and home load 0.
		Scene.Click (Scene.Button (button, 0));
		Assert.Equal (level, Application.loadedLevel);
		// A destroyed Unity object converts to false, so this checks that the load removed the old
		// scene's dialogs.
		Assert.False (dialogs);
	}

	[Fact]
	public void ButtonHandlersLoadTheirLevel ()
	{
		GameDialogs dialogs;
		Level (5, out dialogs).enabled = false;
		// loading starts hidden so the test can see the restart handler show it.
		dialogs.loading.SetActive (false);
		dialogs.Btn_Restart ();
		Assert.True (GameDialogs.restartcar && dialogs.loading.activeSelf);
		Assert.Equal (5, Application.loadedLevel);
		dialogs.Btn_Next ();
		Assert.Equal (2, Application.loadedLevel);
		dialogs.Btn_Main ();
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PauseButtonPausesWithAnAd ()
	{
		GameDialogs dialogs;
		TimeController clock = Level (13, out dialogs);
		// This replaces the object Scene.Add made for the field with a button in front of the
		// camera that can be clicked.
		clock.buttonPaused = Scene.Button ("pause", 0);
		Scene.Run (1);
		// The ad list is static, so the new entry is read at the index equal to the list's count
		// before the click.
		int ads = AdNetwork.shown.Count;
		Scene.Click (clock.buttonPaused);
		Assert.True (dialogs.paused.activeSelf && TimeController.isGamePaused);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("Default", AdNetwork.shown [ads]);
		Scene.Run (5);
		// The 3000-second clock of scene 13 still reads 2999 after five paused seconds, the same
		// as after one second of play, so the pause has stopped it.
		Assert.Equal ("2999 / 3000", clock.timeTM.text);
		dialogs.Btn_Resume ();
		Assert.False (dialogs.paused.activeSelf || TimeController.isGamePaused || bar.gamepaused);
		Assert.Equal (1, Time.timeScale);
	}

	// The pause menu on the camera, with its buttons in a row; a lost game from before is over.
	static GamePlayButtons Menu ()
	{
		Scene.Load (4);
		// The flag is static and Scene.Load does not reset it.
		PlayerHealthScript.isGameOver = false;
		Scene.cam.gameObject.AddComponent<AudioSource> ();
		GamePlayButtons menu = Scene.Add<GamePlayButtons> (Scene.cam.gameObject);
		menu.pauseButton = Scene.Button ("pause", 0);
		menu.button_res = Scene.Button ("resume", 2);
		menu.button_rest = Scene.Button ("restart", 4);
		menu.button_main = Scene.Button ("main", 6);
		// This button gets no field on the script; only its tag identifies it.
		Scene.Button ("levels", 8).tag = "levels";
		menu.dia_pause.SetActive (false);
		Scene.Run (0.1f);
		return menu;
	}

	[Fact]
	public void GamePlayButtonsPauseResumeAndLeave ()
	{
		GamePlayButtons menu = Menu ();

		// The pause button toggles: the first click pauses with time and audio at zero, and the
		// second unpauses and also hides the resume button.
		Scene.Click (menu.pauseButton);
		Assert.True (menu.dia_pause.activeSelf && GamePlayButtons.isGamePaused);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		Scene.Click (menu.pauseButton);
		Assert.False (menu.dia_pause.activeSelf || menu.button_res.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Scene.Click (menu.pauseButton);
		Scene.Click (menu.button_res);
		Assert.False (menu.dia_pause.activeSelf || GamePlayButtons.isGamePaused);
		Assert.Equal (1, AudioListener.volume);

		Scene.Click (menu.pauseButton);
		// Restart reloads scene 4 with the volume back at 1, and the old menu is destroyed by the
		// load.
		Scene.Click (menu.button_rest);
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal (1, AudioListener.volume);
		Assert.False (menu);
	}

	[Theory]
	[InlineData ("main", 0)]
	[InlineData ("levels", 2)]
	public void GamePlayButtonsLoadMainAndLevels (string name, int level)
	{
		// Both buttons are pressed from the paused state and are expected to restore time scale
		// and volume as they leave.
		Scene.Click (Menu ().pauseButton);
		Scene.Click (GameObject.Find (name));
		Assert.Equal (level, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
	}

	[Fact]
	public void FlyLiftsThePlayerUntilHeIsDownTo211 ()
	{
		GameDialogs dialogs;
		TimeController clock = Level (3, out dialogs);
		// The player starts at y = 205, and one fly press plus six frames put him at 215.
		clock.player.transform.position = new Vector3 (0, 205, 0);
		Scene.Run (0.1f);
		clock.btn_Fly ();
		Scene.Run (0.1f);
		Assert.Equal (215, clock.player.transform.position.y);
		Assert.True (TimeController.spiderIsFlying && clock.joyStick2.activeSelf);
		Assert.True (clock.player.GetComponent<Animation> ().IsPlaying ("fly"));
		// Dropping him to 211 is expected to end the flight: flying stops, the second joystick
		// hides and idle plays.
		clock.player.transform.position = new Vector3 (0, 211, 0);
		Scene.Run (0.1f);
		Assert.False (TimeController.spiderIsFlying || clock.joyStick2.activeSelf);
		Assert.True (clock.player.GetComponent<Animation> ().IsPlaying ("idle"));
	}

	[Fact]
	public void ElapsedTimeShowsOnTheTimerDisplay ()
	{
		Scene.Load (3);
		// The object is named TimerDisplay, and the play script is expected to write to it.
		TextMesh display = Scene.Make ("TimerDisplay").AddComponent<TextMesh> ();
		Scene.Make ("game").AddComponent<GamePlayScript> ();
		Scene.Run (5.5f);
		// Only whole seconds are shown, so 5.5 s reads 5, joined to "Seconds" with no space; after
		// 12.5 s it reads 12.
		Assert.Equal ("5Seconds", display.text);
		Scene.Run (7);
		Assert.Equal ("12Seconds", display.text);
	}

	[Fact]
	public void TimerKeepsItsRulesForPauseAndShifts ()
	{
		Scene.Load (3);
		Scene.Make ("TimerDisplay").AddComponent<TextMesh> ();
		Timer timer = Scene.Make ("timer").AddComponent<Timer> ();
		// The duration of one second sets how often Toggle may return true. The component is
		// disabled and Start is called directly.
		timer.SetTimeDuration (1);
		timer.enabled = false;
		timer.Start ();
		Scene.Run (2.5f);
		// GetElapsedTime gives whole seconds, so 2.5 s reads 2.
		Assert.Equal (2, timer.GetElapsedTime ());
		timer.pause ();
		// Three paused seconds add nothing, and Toggle returns false while paused.
		Scene.Run (3);
		Assert.Equal (2, timer.GetElapsedTime ());
		Assert.False (timer.Toggle ());
		timer.resume ();
		Scene.Run (1);
		Assert.Equal (3.5f, timer.GetElapsedSeconds (), 1);
		// Increment takes seconds off the elapsed count (3.5 − 2 = 1.5), and Decrement adds them
		// back (1.5 + 1 = 2.5).
		timer.Increment (2);
		Assert.Equal (1.5f, timer.GetElapsedSeconds (), 1);
		timer.Decrement (1);
		Assert.Equal (2.5f, timer.GetElapsedSeconds (), 1);
		// Taking 10 from 2.5 stops at zero instead of −7.5, so the following Decrement(7) counts
		// from 0 and reads 7.
		timer.Increment (10);
		Assert.Equal (0, timer.GetElapsedTime ());
		timer.Decrement (7);
		Assert.Equal (7, timer.GetElapsedTime ());
		// Toggle returns true once and then false until another second passes: it is false 0.5 s
		// later, true after 1.1 s, and false again on an immediate second call.
		Assert.True (timer.Toggle ());
		Scene.Run (0.5f);
		Assert.False (timer.Toggle ());
		Scene.Run (0.6f);
		Assert.True (timer.Toggle ());
		Assert.False (timer.Toggle ());
	}

	[Fact]
	public void AndroidBackKeyShowsTheExitDialogAndLeavesTheLevel ()
	{
		Scene.Load (1);
		GunSelection guns = Scene.Add<GunSelection> (Scene.cam.gameObject);
		Scene.cam.gameObject.AddComponent<AudioSource> ();
		guns.Guns = new[] { Scene.Make ("gun0") };
		Scene.Run (0.1f);
		// On the Linux platform set by Scene.Load, escape leaves scene 1 loaded.
		Input.PressKey ("escape");
		Scene.Run (0.1f);
		Assert.Equal (1, Application.loadedLevel);

		// The Java call log is static; it is cleared so that the expected calls start at index
		// zero.
		AndroidJavaObject.calls.Clear ();
		Scene.Load (1);
		// The platform is set after Scene.Load, which resets it, and before the script is added,
		// so the script starts on Android.
		Application.platform = RuntimePlatform.Android;
		guns = Scene.Add<GunSelection> (Scene.cam.gameObject);
		Scene.cam.gameObject.AddComponent<AudioSource> ();
		guns.Guns = new[] { Scene.Make ("gun0") };
		Scene.Run (0.1f);
		// On Android the script's start fetches the activity instance and creates the exit dialog;
		// escape then shows it as the third call.
		Assert.Equal (new[] { "com.unity.exitdialog.MainActivity.instance", "com.unity.exitdialog.MainActivity.CreateExitDialog" }, AndroidJavaObject.calls);
		Input.PressKey ("escape");
		Scene.Run (0.1f);
		Assert.Equal ("com.unity.exitdialog.MainActivity.ShowExitDialog", AndroidJavaObject.calls [2]);

		GameDialogs dialogs;
		Level (4, out dialogs);
		// Level reloads the scene and resets the platform, so Android is set again. Inside a
		// level, escape loads scene 0.
		Application.platform = RuntimePlatform.Android;
		Scene.Run (0.1f);
		Input.PressKey ("escape");
		Scene.Run (0.1f);
		Assert.Equal (0, Application.loadedLevel);
	}
}
