/*
 * Checks the gun selection screen and the level select pages by clicking their buttons and reading
 * the saved prefs. Guns builds scene 1 with two guns, only the first shown, and a row of buttons
 * two units apart. It saves the score after Scene.Load, whose prefs wipe would otherwise clear it.
 * Row takes a page's buttons or locks from the buttons script by field name through reflection,
 * skipping names the script lacks. Shown then maps those objects to their active flags.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	// The gun select screen, scene 1, with two guns and its buttons in a row.
	static GunSelection Guns (int score)
	{
		Scene.Load (1);
		PlayerPrefs.SetInt ("Score", score);
		Scene.cam.gameObject.AddComponent<AudioSource> ();
		GunSelection guns = Scene.Add<GunSelection> (Scene.cam.gameObject);
		guns.Guns = new[] { Scene.Make ("gun0"), Scene.Make ("gun1") };
		// Only the first gun shows at the start, which matches a Gun Pass of 0.
		guns.Guns [1].SetActive (false);
		guns.left = Scene.Button ("left", 0);
		guns.right = Scene.Button ("right", 2);
		guns.buyButton = Scene.Button ("buy", 4);
		guns.Select = Scene.Button ("select", 6);
		guns.backButton = Scene.Button ("back", 8);
		Scene.Run (0.1f);
		return guns;
	}

	[Fact]
	public void ArrowsBrowseAndTheLockShowsOnALockedGun ()
	{
		GunSelection guns = Guns (2000);
		Assert.Equal ("Total Score = 2000", guns.txTotalSocre.text);
		Assert.False (guns.Locked.activeSelf);
		Scene.Click (guns.right);
		Assert.True (guns.Guns [1].activeSelf);
		Assert.False (guns.Guns [0].activeSelf);
		Assert.True (guns.Locked.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Gun Pass"));
		// The arrows stop at the ends: right stays on the last gun and left on the first. Gun Pass
		// saves the index shown.
		Scene.Click (guns.right);
		Assert.True (guns.Guns [1].activeSelf);
		Scene.Click (guns.buyButton);
		Assert.True (guns.Locked.activeSelf);
		// Select on a locked gun leaves scene 1 loaded; on the free first gun it loads scene 2.
		Scene.Click (guns.Select);
		Assert.Equal (1, Application.loadedLevel);
		Scene.Click (guns.left);
		Assert.True (guns.Guns [0].activeSelf);
		Assert.False (guns.Locked.activeSelf);
		Scene.Click (guns.left);
		Assert.True (guns.Guns [0].activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("Gun Pass"));
	}

	[Theory]
	[InlineData (2500, false)]
	[InlineData (2501, true)]
	public void BuyingUnlocksAGunOnlyAboveItsPrice (int score, bool bought)
	{
		// The second gun is bought only with a score above 2500. A score of 2500 leaves it locked,
		// and 2501 buys it and saves Gun1 as 1.
		GunSelection guns = Guns (score);
		Scene.Click (guns.right);
		Scene.Click (guns.buyButton);
		Assert.Equal (bought ? 1 : 0, PlayerPrefs.GetInt ("Gun1"));
		Assert.Equal (!bought, guns.Locked.activeSelf);
	}

	[Theory]
	[InlineData ("select", 2)]
	[InlineData ("back", 0)]
	public void SelectAndBackLoadTheirScenes (string button, int level)
	{
		Guns (0);
		Scene.Click (GameObject.Find (button));
		Assert.Equal (level, Application.loadedLevel);
	}

	static GameObject[] Row (buttons menu, string format)
	{
		System.Collections.Generic.List<GameObject> row = new System.Collections.Generic.List<GameObject> ();
		// Indices 1 to 5 are tried, and any the script has no field for are skipped, so a row can
		// be shorter than five.
		for (int i = 1; i <= 5; i++)
			if (typeof (buttons).GetField (string.Format (format, i)) != null)
				row.Add ((GameObject)typeof (buttons).GetField (string.Format (format, i)).GetValue (menu));
		return row.ToArray ();
	}

	static bool[] Shown (GameObject[] row)
	{
		return System.Array.ConvertAll (row, g => g.activeSelf);
	}

	[Fact]
	public void EachPageShowsItsButtonsAndTheLocksSavedProgressLeaves ()
	{
		Scene.Load (2);
		// Each key hides one lock on one page: the two Suv levels on page 0, Zoom level 3 on page
		// 1 and Boos level 4 on page 2.
		PlayerPrefs.SetInt ("LevelOpenSuv_lvl1", 1);
		PlayerPrefs.SetInt ("LevelOpenSuv_lvl2", 1);
		PlayerPrefs.SetInt ("LevelOpenZoom_lvl3", 1);
		PlayerPrefs.SetInt ("LevelOpenBoos_lvl4", 1);
		buttons menu = Scene.Add<buttons> (Scene.Make ("menu"));
		SliderMenu slider = Scene.Add<SliderMenu> (Scene.Make ("slider"));
		slider.left = Scene.Button ("left", 0);
		slider.right = Scene.Button ("right", 2);
		Scene.Run (0.1f);
		// Page 0 shows its buttons and the locks of its two rows, while the locks of other pages
		// stay hidden.
		Assert.Equal (0, SliderMenu.count);
		Assert.All (Shown (Row (menu, "button00_{0}")), Assert.True);
		Assert.All (Shown (Row (menu, "button01_{0}")), Assert.False);
		bool[] page0 = { false, false, true, true };
		Assert.Equal (page0, Shown (Row (menu, "button00_Lock{0}")));
		Assert.Equal (page0, Shown (Row (menu, "button01_Lock{0}")));
		Assert.All (Shown (Row (menu, "button02_Lock{0}")), Assert.False);

		Scene.Click (slider.right);
		Scene.Run (0.1f);
		Assert.All (Shown (Row (menu, "button01_{0}")), Assert.True);
		Assert.All (Shown (Row (menu, "button00_{0}")), Assert.False);
		Assert.Equal (new[] { true, true, false, true }, Shown (Row (menu, "button02_Lock{0}")));
		Assert.Equal (new[] { true, true, false, true }, Shown (Row (menu, "button03_Lock{0}")));
		Assert.All (Shown (Row (menu, "button00_Lock{0}")), Assert.False);

		Scene.Click (slider.right);
		Scene.Click (slider.right);
		Scene.Run (0.1f);
		// The third right click would pass page 2, so the count stops at 2.
		Assert.Equal (2, SliderMenu.count);
		Assert.All (Shown (Row (menu, "button02_{0}")), Assert.True);
		Assert.Equal (new[] { true, true, true, false }, Shown (Row (menu, "button05_Lock{0}")));
		Assert.All (Shown (Row (menu, "button03_Lock{0}")), Assert.False);

		// Three left clicks from page 2 stop at 0, one click past the first page.
		Scene.Click (slider.left);
		Scene.Click (slider.left);
		Scene.Click (slider.left);
		Assert.Equal (0, SliderMenu.count);
	}
}
