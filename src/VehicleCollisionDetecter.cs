/*
 * Reacts to what the player's car touches and drives one chasing enemy. OnCollisionEnter branches
 * on the other collider's tag. Traffic cars are paused and revived after 3 s, hitting a walker
 * fails the level, and robot-car tags swap a parked car for a robot. An Enemy hit shrinks the
 * health bar and makes that enemy the one Update tracks. While Enemy is set, Update measures its
 * distance each frame and switches it between closing in and walking its path.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class VehicleCollisionDetecter : MonoBehaviour {

	public GameObject[] playerLife;
	int life = 150;

	/// <summary>
	/// Static, so every instance shares it. Start sets it to 15, above the 10-unit kick range,
	/// until Update measures a real distance.
	/// </summary>
	public static float distance;

	public int lifeCount;
	public GameObject[] traficCars = new GameObject[0];
	private bool isCollided;

	private int tag;

	public TextMesh levelFailComment;

	public GameObject robot;
	public GameObject robot2;
	public GameObject robot3;

	public GameObject carcamera;
	public GameObject gas,back,handBrake,right,left,btnRobo;

	public GameObject roboPath;
	public GameObject healthBar;

	public GameObject Enemy;
	
	void Start () {
		distance = 15;
	}

	
	void Update () {
		if (Enemy) {

			distance = Vector3.Distance (Enemy.transform.position, transform.position);
			print ("enemy distance = " + distance);
			if (distance < 10) {
			
				Enemy.transform.GetComponent<Animation> ().CrossFade ("kick");
				// Moves at most 0.05 units per Update call, so the approach speed follows the
				// frame rate.
				Enemy.transform.position = Vector3.MoveTowards (Enemy.transform.position, transform.position, .05f);
			}


			else {
			
				Enemy.GetComponent<LookAtTarget1> ().enabled = false;
				Enemy.GetComponent<Animation> ().CrossFade ("walk");
				Enemy.GetComponent<charterscript2> ().enabled = true;
			}
		}



	}
	
	void OnCollisionExit (Collision col) {
		if (col.collider.tag != "ground") {
			isCollided = false;
		}
	}
	
	void OnCollisionEnter (Collision col) {

		if (col.collider.tag == "trafic") {
			col.transform.GetComponentInParent<charterscript2> ().enabled = false;
			tag = col.collider.GetComponentInParent<charterscript2>().tag;
			print ("trafic car collided"+tag);
			// The coroutine re-enables traficCars[tag-1] after 3 s, so car numbers start at 1.
			StartCoroutine ("addCharterScripttoTraficCar", tag);

		
		}

		else if (col.collider.tag == "walker") {
			col.transform.GetComponentInParent<charterscript4> ().enabled = false;
			col.transform.GetComponentInParent<Animation>().CrossFade("death");
			levelFailComment.text="You Kill The Citizen!";
			StartCoroutine ("levelFailed");
			print ("pedestrian collided");
		}
		else if (col.collider.tag == "roboCar") {
			col.transform.parent.gameObject.SetActive(false);
			
			robot.SetActive(true);
			robot.transform.position  = col.transform.position;
			robot.transform.rotation = col.transform.parent.rotation;

		
		}
		else if (col.collider.tag == "roboCar2") {
			robot2.GetComponent<charterscript2> ().pathsGiven = roboPath;
			col.transform.parent.gameObject.SetActive(false);
			// Unlike the other robot branches, robot2 is not activated here; instead it gets
			// roboPath and the Enemy tag.
			robot2.tag = "Enemy";

			robot2.transform.position  = col.transform.position;
			robot2.transform.rotation = col.transform.parent.rotation;

		}

		else if (col.collider.tag == "roboCar3") {
			col.transform.parent.gameObject.SetActive(false);

			robot3.SetActive(true);
			robot3.transform.position  = col.transform.position;
			robot3.transform.rotation = col.transform.parent.rotation;
			
		}
		else if (col.collider.tag == "Enemy") {
			print ("kicked.....Enemy");
			Handheld.Vibrate ();
						// Storing the hit object starts the distance tracking in Update.
						Enemy = col.gameObject;
			col.collider.GetComponent<LookAtTarget1> ().enabled = true;

			col.collider.GetComponent<charterscript2> ().enabled = false;
			// Damage per hit depends on the loaded scene index: 0.006 up to index 10, 0.004 at 11,
			// 0.001 at 12, and none above that.
			if (Application.loadedLevel <= 10) {
				healthBar.transform.localScale += new Vector3 (-.006f, 0, 0);
			}
			if (Application.loadedLevel == 11) {
				healthBar.transform.localScale += new Vector3 (-.004f, 0, 0);
			}
			if (Application.loadedLevel == 12) {
				healthBar.transform.localScale += new Vector3 (-.001f, 0, 0);
			}
		}
	}

	IEnumerator levelFailed(){
		yield return new WaitForSeconds (.02f);
		GameObject.Find ("Paused").GetComponent<BoxCollider> ().enabled = false;
		carcamera.SetActive (false);
		btnRobo.SetActive(false);
		GameObject.FindWithTag ("MainCamera").GetComponent<Camera> ().enabled = true;
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("hit",transform.GetChild(0));
		GetComponent<Rigidbody> ().isKinematic = true;
		gas.GetComponent<Image> ().enabled = false;
		back.GetComponent<Image> ().enabled = false;
		handBrake.GetComponent<Image> ().enabled = false;
		right.GetComponent<Image> ().enabled = false;
		left.GetComponent<Image> ().enabled = false;

		// WaitForSeconds counts scaled time, so these 10 s pass while the game still runs. After
		// that, game time stops and the failure dialog opens.
		yield return new WaitForSeconds (10f);
		Time.timeScale = 0;

		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
		Debug.Log ("Bhai g dobara start karo");
	}


	IEnumerator levelComplete(){
		yield return new WaitForSeconds(1f);

		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
	}

	IEnumerator addCharterScripttoTraficCar (int tag) {
		yield return new WaitForSeconds (3f);
		traficCars [tag-1].GetComponent<charterscript2>().enabled = true;
	}
	/// <summary>
	/// After 3 s, returns the given robot to walking by turning off LookAtTarget1 and turning
	/// charterscript2 back on.
	/// </summary>
	IEnumerator addCharterScriptToRobot (GameObject robot) {
		yield return new WaitForSeconds (3f);

		robot.GetComponent<LookAtTarget1> ().enabled = false;
		robot.GetComponent<Animation> ().CrossFade ("walk");
		robot.GetComponent<charterscript2> ().enabled = true;
	}
}
