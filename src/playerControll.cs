/*
 * Handles the player's contacts. Touching the rescueGirl collider in certain levels swaps her for
 * spiderGirl and sets a rescue flag. Landing on Ground while isGirlRescued is set puts the girl
 * down, plays her dance and shows the success dialog after four seconds. Triggers tagged rescue
 * switch between idle and fly and set the shared spiderIsFlying flag. A Finish trigger shows
 * success almost at once. Start resets the static flags, because they otherwise keep their values
 * across scene loads.
 */
using UnityEngine;
using System.Collections;

public class playerControll : MonoBehaviour {
 public GameObject rescueGirl;
 public GameObject spiderGirl;
 public GameObject rayCube;
 public GameObject btnPause;
 public GameObject btnFly;
 public GameObject joy;

 public static bool pauseHandler = true;

 public static bool gunCanSelectable;
 public static bool isGirlRescued;
 public static bool isGirlRescued2;
 public static bool isGirlRescued3;

 public AudioClip spiderSound;

	void Start () {
	pauseHandler = true;
	isGirlRescued = false;
	isGirlRescued2 = false;
	isGirlRescued3 = false;
	}
	
	void Update () {
	
	}


	void  OnControllerColliderHit ( ControllerColliderHit hit  ){
	
	if (hit.collider.tag == "rescueGirl")
	{
	   if (Application.loadedLevel == 3)
	   {
	    rescueGirl.SetActive(false);
	    spiderGirl.SetActive(true);
	    // Only level 3 parents the girl to the player and moves her to rayCube. It is also the
	    // only branch that sets isGirlRescued, the flag the Ground branch below waits on.
	    rescueGirl.transform.parent = transform;
	    rescueGirl.transform.position = rayCube.transform.position;
	    isGirlRescued = true;
	    rescueGirl.tag = "done";
	    targetpod.targetCounter = 2;
	  }
	  
	 if (Application.loadedLevel == 5 || Application.loadedLevel == 10)
	 {
	    rescueGirl.SetActive(false);
	    spiderGirl.SetActive(true);
	    isGirlRescued2 = true;
	    rayCube.SetActive(true);
	    targetpod.targetCounter = 2;
         }
	 
	  if (Application.loadedLevel == 9)
	  {
	    rescueGirl.SetActive(false);
	    spiderGirl.SetActive(true);
	    isGirlRescued3 = true;
	    rayCube.SetActive(true);
	    targetpod.targetCounter = 2;
	   }
	   
	   // Level 12 needs TimeController.enemyCounter to be at least 1 before the rescue counts.
	   if (Application.loadedLevel == 12 && TimeController.enemyCounter >= 1)
	   {
	   rescueGirl.SetActive(false);
	    spiderGirl.SetActive(true);
	    isGirlRescued2 = true;
	    rayCube.SetActive(true);
	    targetpod.targetCounter = 2; 
	   }
	 }
	 
	 if (hit.collider.tag == "Ground" && isGirlRescued)
	 {
	     // Child index 17 is taken by position, so reordering the player's children changes which
	     // object is hidden.
	     transform.GetChild(17).gameObject.SetActive(false);
	     isGirlRescued = false;
	     spiderGirl.SetActive(false);
	     rescueGirl.transform.GetChild(2).GetComponent<AudioSource>().clip = spiderSound;
	     rescueGirl.SetActive(true);
	     rescueGirl.GetComponent<Animation>().CrossFade("dance");
	     btnPause.GetComponent<BoxCollider>().enabled = false;
	     btnFly.SetActive(false);
	     StartCoroutine("levelComplete");
	 }

	}
	  
	  void OnTriggerEnter(Collider other){
	
	if ( other.tag == "rescue")
	{
	  transform.GetComponent<Animation>().CrossFade("idle");
	  TimeController.spiderIsFlying = false;
	}
	
	if (other.tag == "Finish")
	{
	   StartCoroutine("levelComplete2"); 
	}
	}
	
	void OnTriggerExit(Collider other){
	if ( other.tag == "rescue")
	{
	  transform.GetComponent<Animation>().CrossFade("fly");
	  TimeController.spiderIsFlying = true;
	}
	}
	  
	 IEnumerator levelComplete()
	 {
	 yield return new WaitForSeconds(4);
	 // Time.timeScale is zeroed only after the wait, since a scaled WaitForSeconds would not
	 // finish once time is frozen.
	 Time.timeScale = 0;
	 GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	 }
	  
	 IEnumerator levelComplete2()
	 {
	 yield return new WaitForSeconds(0.3f);
	 Time.timeScale = 0;
	 GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
	 }
	  
}
