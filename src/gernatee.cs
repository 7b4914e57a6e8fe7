using UnityEngine;
using System.Collections;

/// <summary>
/// Grenade that explodes 1.5 seconds after it starts and hides itself 1.5 seconds after that.
/// </summary>
public class gernatee : MonoBehaviour {

	public GameObject chunks;

	public GameObject clone;

	public static bool grenadestart = false;

	public AudioClip blast;

	public static bool chunkstart = false;

	// Use this for initialization
	void Start () {
		grenadestart = false;
		chunkstart = false;
	}
	
	// Update is called once per frame
	void Update () {
		// The flags are static, so only one grenade per scene starts its countdown until Start
		// runs again.
		if (chunkstart == false) {

			StartCoroutine ("chunksstart");

			chunkstart = true;
			grenadestart = true;
		
		}
	}

	IEnumerator chunksstart(){
	
		yield return new WaitForSeconds (1.5f); 
		clone = Instantiate (chunks, transform.position, transform.rotation) as GameObject;
		GetComponent<AudioSource>().clip = blast;
		GetComponent<AudioSource>().PlayOneShot(blast);
		
		// Cleared right at the blast, so grenadestart is true only during the fuse delay.
		grenadestart = false;
		yield return new WaitForSeconds (1.5f);
		gameObject.SetActive (false);
	}

}
