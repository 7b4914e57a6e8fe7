/*
 * Shows one of three pages of level buttons, chosen each frame by SliderMenu.count, and covers
 * that page's unopened levels with lock objects. Start reads fifteen unlock flags from PlayerPrefs
 * once, so unlocks saved later in this scene are not shown until it loads again. Update activates
 * the current page's five buttons and its four lock pairs, hides the other pages, then hides each
 * lock pair whose flag equals 1. Any count other than 0, 1 or 2 changes nothing, leaving the
 * previous frame's state.
 */
using UnityEngine;

public class buttons : MonoBehaviour {

/// <summary>
/// Unlock flags per mode, each 1 when opened. PlayerPrefs.GetInt returns 0 for a key never saved,
/// so those levels stay locked.
/// </summary>
int booslvl1, booslvl2, booslvl3, booslvl4, booslvl5;

int suvlvl1, suvlvl2, suvlvl3, suvlvl4, suvlvl5;

/// <summary>
/// These are declared in a mixed order, but each one is assigned by name in Start.
/// </summary>
int zoomlvl1, zoomlvl2, zoomlvl5, zoomlvl3, zoomlvl4;

public GameObject button00_1;
public GameObject button00_2;
public GameObject button00_3;
public GameObject button00_4;
public GameObject button00_5;

public GameObject button01_1;
public GameObject button01_2;
public GameObject button01_3;
public GameObject button01_4;
public GameObject button01_5;

public GameObject button02_1;
public GameObject button02_2;
public GameObject button02_3;
public GameObject button02_4;
public GameObject button02_5;

/// <summary>
/// Lock objects come in pairs. Pair 00/01 belongs to page 0, 02/03 to page 1, and 04/05 to page 2.
/// The number after Lock is the level it covers, and it is hidden when the flag for the level
/// before it is 1.
/// </summary>
public GameObject button00_Lock2;
public GameObject button01_Lock2;

public GameObject button00_Lock3;
public GameObject button01_Lock3;

public GameObject button00_Lock4;
public GameObject button01_Lock4;

public GameObject button00_Lock5;
public GameObject button01_Lock5;

public GameObject button02_Lock2;
public GameObject button03_Lock2;

public GameObject button02_Lock3;
public GameObject button03_Lock3;

public GameObject button02_Lock4;
public GameObject button03_Lock4;

public GameObject button02_Lock5;
public GameObject button03_Lock5;

public GameObject button04_Lock2;
public GameObject button05_Lock2;

public GameObject button04_Lock3;
public GameObject button05_Lock3;

public GameObject button04_Lock4;
public GameObject button05_Lock4;

public GameObject button04_Lock5;
public GameObject button05_Lock5;



	void Start () {
	
	booslvl1 = PlayerPrefs.GetInt("LevelOpenBoos_lvl1");
	booslvl2 = PlayerPrefs.GetInt("LevelOpenBoos_lvl2");
	booslvl3 = PlayerPrefs.GetInt("LevelOpenBoos_lvl3");
	booslvl4 = PlayerPrefs.GetInt("LevelOpenBoos_lvl4");
	booslvl5 = PlayerPrefs.GetInt("LevelOpenBoos_lvl5");
	
	suvlvl1 = PlayerPrefs.GetInt("LevelOpenSuv_lvl1");
	suvlvl2 = PlayerPrefs.GetInt("LevelOpenSuv_lvl2");
	suvlvl3 = PlayerPrefs.GetInt("LevelOpenSuv_lvl3");
	suvlvl4 = PlayerPrefs.GetInt("LevelOpenSuv_lvl4");
	suvlvl5 = PlayerPrefs.GetInt("LevelOpenSuv_lvl5");
	
	zoomlvl1 = PlayerPrefs.GetInt("LevelOpenZoom_lvl1");
	zoomlvl2 = PlayerPrefs.GetInt("LevelOpenZoom_lvl2");
	zoomlvl3 = PlayerPrefs.GetInt("LevelOpenZoom_lvl3");
	zoomlvl4 = PlayerPrefs.GetInt("LevelOpenZoom_lvl4");
	zoomlvl5 = PlayerPrefs.GetInt("LevelOpenZoom_lvl5");
	
	}
	
	/// <summary>
	/// Every object is set again on every frame, so changes made elsewhere to these buttons are
	/// overwritten on the next frame.
	/// </summary>
	void Update () {
	
	// Page 0 shows the button00 row with lock pairs 00/01, driven by the Suv flags.
	if (SliderMenu.count == 0)
	{
	button00_1.SetActive(true);
	button00_2.SetActive(true);
	button00_3.SetActive(true);
	button00_4.SetActive(true);
	button00_5.SetActive(true);
	
	button01_1.SetActive(false);
	button01_2.SetActive(false);
	button01_3.SetActive(false);
	button01_4.SetActive(false);
	button01_5.SetActive(false);
	
	button02_1.SetActive(false);
	button02_2.SetActive(false);
	button02_3.SetActive(false);
	button02_4.SetActive(false);
	button02_5.SetActive(false);
	
	// All locks are turned on first and then removed for opened levels, so a flag of 0 or any
	// value other than 1 keeps the level covered.
	button00_Lock2.SetActive(true);
	button01_Lock2.SetActive(true);
	
	button00_Lock3.SetActive(true);
	button01_Lock3.SetActive(true);
	
	button00_Lock4.SetActive(true);
	button01_Lock4.SetActive(true);
	
	button00_Lock5.SetActive(true);
	button01_Lock5.SetActive(true);
	
	
	button02_Lock2.SetActive(false);
	button03_Lock2.SetActive(false);
	
	button02_Lock3.SetActive(false);
	button03_Lock3.SetActive(false);
	
	button02_Lock4.SetActive(false);
	button03_Lock4.SetActive(false);
	
	button02_Lock5.SetActive(false);
	button03_Lock5.SetActive(false);
	
	
	
	button04_Lock2.SetActive(false);
	button05_Lock2.SetActive(false);
	
	button04_Lock3.SetActive(false);
	button05_Lock3.SetActive(false);
	
	button04_Lock4.SetActive(false);
	button05_Lock4.SetActive(false);
	
	button04_Lock5.SetActive(false);
	button05_Lock5.SetActive(false);
	
	// Example: with suvlvl1 = 1 and suvlvl2 = 0, the level 2 locks are hidden and the locks for
	// levels 3 to 5 stay on.
	if (suvlvl1 == 1)
	{
	button00_Lock2.SetActive(false);
	button01_Lock2.SetActive(false);
	}
	
	if (suvlvl2 == 1)
	{
	button00_Lock3.SetActive(false);
	button01_Lock3.SetActive(false);
	}
	
	if (suvlvl3 == 1)
	{
	button00_Lock4.SetActive(false);
	button01_Lock4.SetActive(false);
	}
	
	if (suvlvl4 == 1)
	{
	button00_Lock5.SetActive(false);
	button01_Lock5.SetActive(false);
	}
	
	}
	
	else if (SliderMenu.count == 1)
	{
	// Page 1 shows the button01 row with lock pairs 02/03, driven by the Zoom flags.
	button00_1.SetActive(false);
	button00_2.SetActive(false);
	button00_3.SetActive(false);
	button00_4.SetActive(false);
	button00_5.SetActive(false);
	
	button01_1.SetActive(true);
	button01_2.SetActive(true);
	button01_3.SetActive(true);
	button01_4.SetActive(true);
	button01_5.SetActive(true);
	
	button02_1.SetActive(false);
	button02_2.SetActive(false);
	button02_3.SetActive(false);
	button02_4.SetActive(false);
	button02_5.SetActive(false);
	
	button00_Lock2.SetActive(false);
	button01_Lock2.SetActive(false);
	
	button00_Lock3.SetActive(false);
	button01_Lock3.SetActive(false);
	
	button00_Lock4.SetActive(false);
	button01_Lock4.SetActive(false);
	
	button00_Lock5.SetActive(false);
	button01_Lock5.SetActive(false);
	
	
	button02_Lock2.SetActive(true);
	button03_Lock2.SetActive(true);
	
	button02_Lock3.SetActive(true);
	button03_Lock3.SetActive(true);
	
	button02_Lock4.SetActive(true);
	button03_Lock4.SetActive(true);
	
	button02_Lock5.SetActive(true);
	button03_Lock5.SetActive(true);
	
	
	button04_Lock2.SetActive(false);
	button05_Lock2.SetActive(false);
	
	button04_Lock3.SetActive(false);
	button05_Lock3.SetActive(false);
	
	button04_Lock4.SetActive(false);
	button05_Lock4.SetActive(false);
	
	button04_Lock5.SetActive(false);
	button05_Lock5.SetActive(false);
	
	if (zoomlvl1 == 1)
	{
	button02_Lock2.SetActive(false);
	button03_Lock2.SetActive(false);
	}
	
	if (zoomlvl2 == 1)
	{
	button02_Lock3.SetActive(false);
	button03_Lock3.SetActive(false);
	}
	
	if (zoomlvl3 == 1)
	{
	button02_Lock4.SetActive(false);
	button03_Lock4.SetActive(false);
	}
	
	if (zoomlvl4 == 1)
	{
	button02_Lock5.SetActive(false);
	button03_Lock5.SetActive(false);
	}
	}
	
	else if (SliderMenu.count == 2)
	{
	// Page 2 shows the button02 row with lock pairs 04/05, driven by the Boos flags.
	button00_1.SetActive(false);
	button00_2.SetActive(false);
	button00_3.SetActive(false);
	button00_4.SetActive(false);
	button00_5.SetActive(false);
	
	button01_1.SetActive(false);
	button01_2.SetActive(false);
	button01_3.SetActive(false);
	button01_4.SetActive(false);
	button01_5.SetActive(false);
	
	button02_1.SetActive(true);
	button02_2.SetActive(true);
	button02_3.SetActive(true);
	button02_4.SetActive(true);
	button02_5.SetActive(true);
	
	button00_Lock2.SetActive(false);
	button01_Lock2.SetActive(false);
	
	button00_Lock3.SetActive(false);
	button01_Lock3.SetActive(false);
	
	button00_Lock4.SetActive(false);
	button01_Lock4.SetActive(false);
	
	button00_Lock5.SetActive(false);
	button01_Lock5.SetActive(false);
	
	
	button02_Lock2.SetActive(false);
	button03_Lock2.SetActive(false);
	
	button02_Lock3.SetActive(false);
	button03_Lock3.SetActive(false);
	
	button02_Lock4.SetActive(false);
	button03_Lock4.SetActive(false);
	
	button02_Lock5.SetActive(false);
	button03_Lock5.SetActive(false);
	
	
	button04_Lock2.SetActive(true);
	button05_Lock2.SetActive(true);
	
	button04_Lock3.SetActive(true);
	button05_Lock3.SetActive(true);
	
	button04_Lock4.SetActive(true);
	button05_Lock4.SetActive(true);
	
	button04_Lock5.SetActive(true);
	button05_Lock5.SetActive(true);
	
	
	// Same rule as the other pages: the Boos flag for level N hides the locks of level N+1, so
	// booslvl4 = 1 opens level 5.
	if (booslvl1 == 1)
	{
	button04_Lock2.SetActive(false);
	button05_Lock2.SetActive(false);
	}
	
	if (booslvl2 == 1)
	{
	button04_Lock3.SetActive(false);
	button05_Lock3.SetActive(false);
	}
	
	if (booslvl3 == 1)
	{
	button04_Lock4.SetActive(false);
	button05_Lock4.SetActive(false);
	}
	
	if (booslvl4 == 1)
	{
	button04_Lock5.SetActive(false);
	button05_Lock5.SetActive(false);
	}
	}
	
	
	}
}
