/*
 * Shrinks this transform's x scale each frame while the static playerHealth flag is set, at a rate
 * chosen by the loaded level. Once the width reaches zero or below, it shows the failure dialog
 * and freezes time.
 */
using UnityEngine;
using System.Collections;

public class bar2 : MonoBehaviour {

public static bool playerHealth = false;

	void Start () {
	playerHealth = false;
	}
	
	void Update () {
	
	  if (playerHealth)
	  {
	   if (Application.loadedLevel == 3)
	   {
		transform.localScale += new Vector3(-0.0003f, 0, 0);
	   }
	   
	    // Level 7 matches both this block and the next, so it loses 0.0003 per frame in total.
	    // Level 12 likewise gets two steps.
	    if (Application.loadedLevel == 4 || Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7)
	   {
		transform.localScale += new Vector3(-0.0002f, 0, 0);
	   }
	   
	   if (Application.loadedLevel == 7 || Application.loadedLevel == 8)
	   {
		transform.localScale += new Vector3(-0.0001f, 0, 0);
	   }
	   
	   if (Application.loadedLevel == 9 || Application.loadedLevel == 10 || Application.loadedLevel == 11 || Application.loadedLevel == 12)
	   {
		transform.localScale += new Vector3(-0.000000000000000000000001f, 0, 0);
	   }
	   
	   if (Application.loadedLevel == 12)
	   {
		transform.localScale += new Vector3(-0.0004f, 0, 0);
	   }
	   
 	  }
    
	  // This is checked outside the playerHealth block, so a bar that starts at zero also fails
	  // the level, once: the bar stops here while lvlfailed runs on.
	  if (transform.localScale.x <= 0)
	  {
	   playerHealth = false;
	   StartCoroutine("lvlfailed");
	   enabled = false;
	  }
	}
	
	 IEnumerator lvlfailed()
	 {
	   // The wait runs in scaled time, so it has to finish before timeScale is set to 0 below.
	   yield return new WaitForSeconds(0.1f);
	   GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
	   
	   Time.timeScale = 0;
	 }
}
