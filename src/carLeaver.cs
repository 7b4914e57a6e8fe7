/*
 * Switches the player from driving to walking when the transform button handler runs. Radar moves
 * from the selected car to the player, the on-foot health, punch and sniper controls appear, and
 * the five car-life objects hide. Then carPicker.carTag, 1 to 4, picks which drivable car is
 * swapped for its static dummy and which marker the player appears at, before cameras and controls
 * change over.
 */
using UnityEngine;
using UnityEngine.UI;

public class carLeaver : MonoBehaviour {

	public GameObject[] playerLife,playerHealth;
	public GameObject dummyCar1,dummyCar2,dummyCar3,dummyCar4;
	public GameObject car1,car2,car3,car4;
	public GameObject carCam,carControlls,gas,back,left,right,handBrake;
	public GameObject mainCam;
	public GameObject joyStick;
	public GameObject player;
	public GameObject playerCube1,playerCube2,playerCube3,playerCube4;
	public GameObject btn_Character, btn_Punch, btn_Sniper;
	
	void Start () {
	
	}

	
	void Update () {
	
	}
	public void btn_Transformar(){

		player.GetComponent<RadarSystem>().enabled=true;
		carPicker.selectedCar.GetComponent<RadarSystem>().enabled=false;
		playerHealth [0].SetActive (true);
		playerHealth [1].SetActive (true);
		btn_Sniper.SetActive (true);
		// playerLife must hold at least five entries and playerHealth two, or these lines throw.
		playerLife [0].SetActive (false);
		playerLife [1].SetActive (false);
		playerLife [2].SetActive (false);
		playerLife [3].SetActive (false);
		playerLife [4].SetActive (false);
		btn_Character.SetActive (false);
		btn_Punch.SetActive (true);
		print ("button preesed...");
		// Clears the shared car flag before the branches, so it is cleared even when carTag
		// matches none of 1 to 4; in that case the player is neither moved nor activated.
		TimeController.isCar = false;
		if (carPicker.carTag == 1) {
			player.transform.position = playerCube1.transform.position;
			// Car 1's dummy is placed 0.91 units below the car and car 4's 0.723 above; cars 2 and
			// 3 use the car's position as is.
			dummyCar1.transform.position = new Vector3 (car1.transform.position.x, car1.transform.position.y - .91f, car1.transform.position.z);
			dummyCar1.transform.rotation = car1.transform.rotation;
			car1.SetActive (false);

			mainCam.GetComponent<Camera> ().enabled = true;
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar");
			carCam.SetActive (false);
			dummyCar1.SetActive (true);
			joyStick.SetActive (true);
			carControlls.SetActive (false);
			// Only the Image components are disabled, so these button objects stay active while
			// carControlls as a whole is turned off.
			gas.GetComponent<Image> ().enabled = false;
			back.GetComponent<Image> ().enabled = false;
			handBrake.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			// The player was moved to playerCube1 at the start of this branch, so it is activated
			// already in place.
			player.SetActive (true);
		}
		
		
		// Same sequence for car 2, with the dummy at the car's exact position.
		if (carPicker.carTag == 2) {
			player.transform.position = playerCube2.transform.position;
			dummyCar2.transform.position = car2.transform.position;
			dummyCar2.transform.rotation = car2.transform.rotation;
			car2.SetActive (false);

			mainCam.GetComponent<Camera> ().enabled = true;
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar");
			carCam.SetActive (false);
			dummyCar2.SetActive (true);
			joyStick.SetActive (true);
			carControlls.SetActive (false);
			gas.GetComponent<Image> ().enabled = false;
			back.GetComponent<Image> ().enabled = false;
			handBrake.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			player.SetActive (true);

		}
		if (carPicker.carTag == 3) {
			player.transform.position = playerCube3.transform.position;
			dummyCar3.transform.position = car3.transform.position;
			dummyCar3.transform.rotation = car3.transform.rotation;
			car3.SetActive (false);

			mainCam.GetComponent<Camera> ().enabled = true;
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar");
			carCam.SetActive (false);
			dummyCar3.SetActive (true);
			joyStick.SetActive (true);
			carControlls.SetActive (false);
			gas.GetComponent<Image> ().enabled = false;
			back.GetComponent<Image> ().enabled = false;
			handBrake.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			player.SetActive (true);
		}
		if (carPicker.carTag == 4) {
			player.transform.position = playerCube4.transform.position;
			dummyCar4.transform.position = new Vector3 (car4.transform.position.x, car4.transform.position.y + .723f, car4.transform.position.z);     
			dummyCar4.transform.rotation = car4.transform.rotation;
			car4.SetActive (false);

			mainCam.GetComponent<Camera> ().enabled = true;
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar");
			carCam.SetActive (false);
			dummyCar4.SetActive (true);
			joyStick.SetActive (true);
			carControlls.SetActive (false);
			gas.GetComponent<Image> ().enabled = false;
			back.GetComponent<Image> ().enabled = false;
			handBrake.GetComponent<Image> ().enabled = false;
			right.GetComponent<Image> ().enabled = false;
			left.GetComponent<Image> ().enabled = false;
			player.SetActive (true);
		}
	}
}
