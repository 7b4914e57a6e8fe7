/*
 * Spawns a copy of chunks at position's pose about once per second. Update spawns while the static
 * check is true, then clears it and starts particleStart3.
 */
using UnityEngine;
using System.Collections;

public class gunparticles2 : MonoBehaviour {

	public GameObject chunks;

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

				clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
				// check is static, so all gunparticles2 instances share one cadence. Start resets
				// check and playerlife on every new instance.
				check = false;
			StartCoroutine ("particleStart3");

			}
	}

	IEnumerator particleStart3(){

		// One second of wait sets the spawn interval. After it, the next Update spawns again.
		yield return new WaitForSeconds (1f);
			check = true;
	}

	IEnumerator particleStart2(){

		yield return new WaitForSeconds (0.1f);
		clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
	}

	IEnumerator particleStart(){

		for (int i = 0;i <= 100;i++) {
			yield return new WaitForSeconds (0.5f);
			print("fireeeeeee");
			clone = Instantiate (chunks, position.transform.position, position.transform.rotation) as GameObject;
		}
	}
}
