/*
 * Spawns effect at position's pose about once per second. The static check is cleared after each
 * spawn and set again by particleStart3 one second later, shared by every instance.
 */
using UnityEngine;
using System.Collections;

public class gunparticles7 : MonoBehaviour {

	public GameObject effect;

	public GameObject clone;

	public GameObject position;

	public static bool playerlife;

	public static bool check = true;
	// Use this for initialization
	void Start () {
	
		check = true;
		playerlife = false;
	}
	
	// Update is called once per frame
	void Update () {
		
			if (check == true) {

				clone = Instantiate (effect, position.transform.position, position.transform.rotation) as GameObject;
				check = false;
			StartCoroutine ("particleStart3");

			}
	}

	IEnumerator particleStart3(){

		yield return new WaitForSeconds (1f);
			check = true;
	}



}
