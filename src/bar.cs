/*
 * Drives a shrinking bar: while any object tagged "chunks" exists, Update narrows this transform's
 * x scale in levels 3 to 18 and flashes a blood overlay. Once the width drops below zero, it
 * raises barstop and deactivates itself. Start resets the shared static flags, because static
 * fields otherwise keep their values across scene loads. healthbtn puts the bar back to its
 * starting width, but only when onblood is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class bar : MonoBehaviour {


public GameObject btnhealth;
public static bool healtbtnchecker;
public GameObject bloodscreen;
public static bool bloodchecker;
Vector3 scale;

public static bool gamepaused;

public static bool barstop = false;
public static bool onblood;

public GameObject player1;
public GameObject player2;
public GameObject player3;
public GameObject player4;

void Start () {
    gamepaused = false;
    charterstop.lifeBarChecker = false;
    onblood = false;
    barstop = false;
    bloodchecker = false;
    healtbtnchecker = false;
    // Starting width; healthbtn restores this same vector.
    transform.localScale = new Vector3(0.73191f,1,0.005145343f);
    CharterScript.lifeBarChecker = false;
    charterscript5.lifeBarChecker = false;
}

	void Update () {
	
	  if (GameObject.FindWithTag("chunks"))
	  {
	   print("Fire On");
	  }
	  
	  else
	  {
	   print("Fire Off");
	  }

	
	  
	  if (charterstop.lifeBarChecker)
	  {
		// A new coroutine is started on every frame the flag stays true.
		StartCoroutine("attack");
	   }
	   
	   print("Player Life  "+gunparticles.playerlife);
 
	  if (GameObject.FindWithTag("chunks"))
	  {
		// Each of levels 3 to 18 takes 0.003 per frame off the width. From 0.73191 it falls below
		// zero on about the 244th frame, since 0.73191 / 0.003 is about 243.97.
		if (Application.loadedLevel == 3)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}
		if (Application.loadedLevel == 4)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}

		if (Application.loadedLevel == 5)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}

		if (Application.loadedLevel == 6)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}

		if (Application.loadedLevel == 7)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}
		if (Application.loadedLevel == 8)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}

		if (Application.loadedLevel == 9)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}

		if (Application.loadedLevel == 10)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}

		if (Application.loadedLevel == 11)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}
		if (Application.loadedLevel == 12)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}

		if (Application.loadedLevel == 13)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}

		if (Application.loadedLevel == 14)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}

		if (Application.loadedLevel == 15)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}
		if (Application.loadedLevel == 16)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}

		if (Application.loadedLevel == 17)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}

		if (Application.loadedLevel == 18)
	 	{
			transform.localScale += new Vector3(-0.003f, 0, 0);
		}
		// bloodchecker stops the flashing coroutine from being started again on every frame while
		// chunks remain.
		if (!bloodchecker)
		{
		StartCoroutine("c_bloodscreen");
		bloodchecker = true;
		}

		scale = transform.localScale;
		healtbtnchecker = true;
		// This test runs in every level, not only those that shrink the bar. Deactivating the
		// object also stops further Update calls.
		if (scale.x < 0)
		    	{
			 barstop = true ;
			 gameObject.SetActive(false);
			 print("ok");
			}
	 	}
		else
		{
		 // With no chunks left, the overlay is hidden and bloodchecker is cleared, so the next
		 // chunks start a fresh flash.
		 bloodscreen.SetActive(false);
		 StopCoroutine("c_bloodscreen");
		 bloodchecker = false;
		}
	}
	
	 void healthbtn()
	 {
	    print("btnpress");
	   if (onblood)
	   {
	    transform.localScale = new Vector3(0.73191f,1,0.005145343f);
	    btnhealth.SetActive(false);
	   }
	  }
	  

	IEnumerator c_bloodscreen()
	{
	int x = 0;
	// Runs 151 passes of 0.4 seconds each, so about 60 seconds of flashing unless stopped earlier.
	while (x <= 150) {
	bloodscreen.SetActive(true);
	yield return new WaitForSeconds(0.2f);
	bloodscreen.SetActive(false);
	yield return new WaitForSeconds(0.2f);
	print("blood screen");
	x++;
	}
	}

	IEnumerator attack()
	{
	yield return new WaitForSeconds(0.4f);
	}

}
