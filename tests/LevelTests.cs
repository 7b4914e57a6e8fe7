using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void ClockCountsDownAndTimeUpOpensOnce ()
	{
		Scene.Load (2);
		TimeController clock = Scene.Add<TimeController> (Scene.cam.gameObject);
		GameDialogs dialogs = Scene.Add<GameDialogs> (Scene.cam.gameObject);
		clock.cam = Scene.cam;
		clock.maincamera = Scene.cam.gameObject;
		dialogs.Player.AddComponent<Animation> ();
		dialogs.timesup.SetActive (false);
		int ads = AdMob.interstitialsShown;
		Scene.Run (2.5f);
		Assert.Equal ("97 / 100", clock.timeTM.text);
		Scene.Run (98);
		Assert.True (dialogs.timesup.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.False (dialogs.joystick.activeSelf);
		Assert.Equal (ads + 1, AdMob.interstitialsShown);
		dialogs.timesup.SetActive (false);
		Scene.Run (1);
		Assert.False (dialogs.timesup.activeSelf);
	}
}
