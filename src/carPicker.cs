using UnityEngine;
using UnityEngine.UI;

public class carPicker : MonoBehaviour {
	public GameObject dummyCar1;
	public GameObject dummyCar2;
	public GameObject dummyCar3;
	public GameObject dummyCar4;
	/// <summary>
	/// Drivable counterparts of dummyCar1 to dummyCar4, kept inactive until picked.
	/// </summary>
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject carCam;
	public GameObject carControlls;
	public GameObject gas;
	public GameObject back;
	public GameObject left;
	public GameObject right;
	public GameObject handBrake;
	public GameObject mainCam;
	public GameObject joyStick;
	public GameObject btn_Character;
	public GameObject btn_Punch;
	public GameObject btn_Sniper;
	/// <summary>
	/// Indices 0 to 4 of playerLife and 0 to 1 of playerHealth are read unchecked, so both arrays
	/// need at least that many entries.
	/// </summary>
	public GameObject[] playerLife;
	public GameObject[] playerHealth;
	/// <summary>
	/// Static, so other scripts can read which car number was entered last without a reference to
	/// this component.
	/// </summary>
	public static int carTag;
	/// <summary>
	/// Static, and only reassigned for car numbers 1 to 4, so any other number leaves the previous
	/// car in place.
	/// </summary>
	public static GameObject selectedCar;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Called by Unity when this object's CharacterController bumps a collider while moving.
	/// </summary>
	void OnControllerColliderHit (ControllerColliderHit hit)
	{
		if (hit.collider.tag == "car")
		{
			playerHealth[0].SetActive(false);
			playerHealth[1].SetActive(false);
			transform.GetComponent<RadarSystem>().enabled = false;
			// The enabled flag of carNum marks a car that has not been entered yet. The first
			// entry resets carLife to 5 and clears the flag, so later entries keep whatever
			// carLife has become.
			if (hit.transform.GetComponentInParent<carNum>().enabled)
			{
				TimeController.carLife = 5;
				hit.transform.GetComponentInParent<carNum>().enabled = false;
			}
			btn_Sniper.SetActive(false);
			btn_Character.SetActive(true);
			btn_Punch.SetActive(false);
			// This reads an int field named tag on carNum, not the string Component.tag compared
			// above.
			carTag = hit.transform.GetComponentInParent<carNum>().tag;
			TimeController.isCar = true;

			if (carTag == 1)
			{
				selectedCar = car1;
				car1.transform.position = hit.transform.position;
				car1.transform.rotation = hit.transform.rotation;
				dummyCar1.SetActive(false);
				mainCam.GetComponent<Camera>().enabled = false;
				carCam.SetActive(true);
				car1.SetActive(true);
				joyStick.SetActive(false);
				carControlls.SetActive(true);
				gas.GetComponent<Image>().enabled = true;
				back.GetComponent<Image>().enabled = true;
				handBrake.GetComponent<Image>().enabled = true;
				right.GetComponent<Image>().enabled = true;
				left.GetComponent<Image>().enabled = true;
				// Deactivating the player does not stop this method, so the lines after it still
				// run.
				gameObject.SetActive(false);
				car1.GetComponent<RadarSystem>().enabled = true;
			}
			if (carTag == 2)
			{
				selectedCar = car2;
				car2.transform.position = hit.transform.position;
				car2.transform.rotation = hit.transform.rotation;
				dummyCar2.SetActive(false);
				mainCam.GetComponent<Camera>().enabled = false;
				carCam.SetActive(true);
				car2.SetActive(true);
				joyStick.SetActive(false);
				carControlls.SetActive(true);
				gas.GetComponent<Image>().enabled = true;
				back.GetComponent<Image>().enabled = true;
				handBrake.GetComponent<Image>().enabled = true;
				right.GetComponent<Image>().enabled = true;
				left.GetComponent<Image>().enabled = true;
				gameObject.SetActive(false);
				car2.GetComponent<RadarSystem>().enabled = true;
			}
			if (carTag == 3)
			{
				selectedCar = car3;
				car3.transform.position = hit.transform.position;
				car3.transform.rotation = hit.transform.rotation;
				dummyCar3.SetActive(false);
				mainCam.GetComponent<Camera>().enabled = false;
				carCam.SetActive(true);
				car3.SetActive(true);
				joyStick.SetActive(false);
				carControlls.SetActive(true);
				gas.GetComponent<Image>().enabled = true;
				back.GetComponent<Image>().enabled = true;
				handBrake.GetComponent<Image>().enabled = true;
				right.GetComponent<Image>().enabled = true;
				left.GetComponent<Image>().enabled = true;
				gameObject.SetActive(false);
				car3.GetComponent<RadarSystem>().enabled = true;
			}
			if (carTag == 4)
			{
				selectedCar = car4;
				car4.transform.position = hit.transform.position;
				car4.transform.rotation = hit.transform.rotation;
				dummyCar4.SetActive(false);
				mainCam.GetComponent<Camera>().enabled = false;
				carCam.SetActive(true);
				car4.SetActive(true);
				joyStick.SetActive(false);
				carControlls.SetActive(true);
				gas.GetComponent<Image>().enabled = true;
				back.GetComponent<Image>().enabled = true;
				handBrake.GetComponent<Image>().enabled = true;
				right.GetComponent<Image>().enabled = true;
				left.GetComponent<Image>().enabled = true;
				gameObject.SetActive(false);
				car4.GetComponent<RadarSystem>().enabled = true;
			}

			print ("car tag = " + carTag);

			// For carLife N, the last N icons (indices 5-N to 4) are activated, e.g. 3 turns on 2,
			// 3 and 4. Icons are never turned off here, and values outside 1 to 5 activate none.
			if (TimeController.carLife == 5)
			{
				print ("a gaya he....");
				playerLife[0].SetActive(true);
				playerLife[1].SetActive(true);
				playerLife[2].SetActive(true);
				playerLife[3].SetActive(true);
				playerLife[4].SetActive(true);
			}
			if (TimeController.carLife == 4)
			{
				playerLife[1].SetActive(true);
				playerLife[2].SetActive(true);
				playerLife[3].SetActive(true);
				playerLife[4].SetActive(true);
			}
			if (TimeController.carLife == 3)
			{
				playerLife[2].SetActive(true);
				playerLife[3].SetActive(true);
				playerLife[4].SetActive(true);
			}
			if (TimeController.carLife == 2)
			{
				playerLife[3].SetActive(true);
				playerLife[4].SetActive(true);
				// At two lives, the second child (index 1) of the selected car is also shown, so
				// that car needs at least two children.
				selectedCar.transform.GetChild(1).gameObject.SetActive(true);
			}
			if (TimeController.carLife == 1)
			{
				playerLife[4].SetActive(true);
			}
		}
	}
}
