/*
 * When this object collides with something, it enables the target's FPSInputController, makes its
 * own Rigidbody kinematic so it stops moving, and starts fading out its audio in Update. Three
 * seconds later, HelliFanOff disables target2's HelliRotor.
 */
using UnityEngine;
using System.Collections;

public class HelliFollow : MonoBehaviour {
	public Transform target;
	public Transform target2;
	public Transform enemy;
	public Transform mySelf;
	public float speed;
	private float distance;
	public bool checkCol;
	public bool fadeOutMusicCheck;
	public bool isFollow;
	public bool IsFollow{
		get{
			return isFollow;
		}
		set{
			isFollow=value;
		}
	}
	
	float audio1Volume = 1;
	// Use this for initialization
	void Start () {
		mySelf=transform;
	}
	
	// Update is called once per frame
	void Update () {
		if(fadeOutMusicCheck){
		FadeOut();
		}
	}
	
	bool colCheck;
	void OnCollisionEnter(Collision col){

		if(!colCheck){
			target.gameObject.GetComponent<FPSInputController>().enabled=true;
			fadeOutMusicCheck =true;
			// Starting the coroutine by name passes 3f as the delay in seconds.
			StartCoroutine("HelliFanOff",3f);
			gameObject.GetComponent<Rigidbody>().isKinematic=true;
		}
		
	}
	IEnumerator HelliFanOff(float t){
		yield return new WaitForSeconds (t);
		target2.gameObject.GetComponent<HelliRotor>().enabled=false;
		
	}
	void FadeOut ()
	{
		if (audio1Volume > 0.1f) {
	
			// Volume drops by 0.2 per second, so starting from 1 it reaches the 0.1 floor in about
			// 4.5 seconds, and then fading stops.
			audio1Volume -= 0.2f * Time.deltaTime;
			GetComponent<AudioSource>().volume = audio1Volume;
			
		} else {
			fadeOutMusicCheck=false;
			
	}
	}
}
