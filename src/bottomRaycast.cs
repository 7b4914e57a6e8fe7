/*
 * Probes straight down from the object's position plus frontoffSets each frame to detect crashes
 * and landings. A crash-tagged hit sets TimeController.heliIsCrashed and replaces the helicopter
 * with an effect object. A hit on a heliPad or heliPad2 pad turns off the helicopter's radar,
 * aligns it to the pad, switches the UI from joysticks to the sniper, and sends that pad's group
 * of enemies running. Each pad is retagged done, so it triggers once.
 */
using UnityEngine;
using System.Collections;

public class bottomRaycast : MonoBehaviour
{
	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;
	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets;
	public GameObject Effect;
	public GameObject heli;
	public GameObject sniper;
	public GameObject joy1;
	public GameObject joy2;
	public GameObject btn_heli;
	public GameObject btn_sniper;
	public GameObject ene1,ene2,ene3,ene4,ene5,ene6;
	public GameObject heliPad1;
	public GameObject[] sniperUI = new GameObject[0];

	bool activator = true;

	void Start ()
	{
		activator = true;
	}
	void Update ()
	{
		Vector3	fwd = transform.TransformDirection (Vector3.down * 2);

		Debug.DrawRay (transform.position + frontoffSets, fwd, Color.red);
		
		// The cast reaches 3 units along the local down axis, while the debug line drawn above is
		// only 2 units long.
		if (Physics.Raycast (transform.position + frontoffSets, fwd, out hit, 3)) {
			if(hit.collider.tag=="crash"){
				TimeController.heliIsCrashed = true;
				Dead();
			}
			if(hit.collider.tag == "heliPad"){
				heli.transform.GetChild(0).GetComponent<RadarSystem>().enabled = false;

				heli.transform.rotation = hit.collider.transform.rotation;
				
				hit.collider.tag = "done";
				print ("it is heliPad......");
				// sniperUI needs at least two entries here.
				sniperUI[0].SetActive(true);
				sniperUI[1].SetActive(true);
				joy1.SetActive (false);
				
				joy2.SetActive (false);

				sniper.SetActive (true);
				// activator holds off the enemies of another landing for 2 s, until activateAnemy
				// sets it back to true.
				if (activator) {
					activator = false;
					StartCoroutine ("activateAnemy");
					// Each enemy is checked for null, so a pad works with fewer than three
					// assigned. Each one gets charterscript2 turned off, charterstop turned on and
					// the run animation.
					if(ene1)
					{
						ene1.GetComponent<charterscript2> ().enabled = false;
						ene1.GetComponent<charterstop> ().enabled = true;
						ene1.GetComponent<Animation> ().CrossFade ("run");
					}
					if(ene2)
					{
						ene2.GetComponent<charterscript2> ().enabled = false;
						ene2.GetComponent<charterstop> ().enabled = true;
						ene2.GetComponent<Animation> ().CrossFade ("run");
					}
					if(ene3)
					{
						ene3.GetComponent<charterscript2> ().enabled = false;
						ene3.GetComponent<charterstop> ().enabled = true;
						ene3.GetComponent<Animation> ().CrossFade ("run");
					}

					
				}

			}
			// Same steps as the first pad, but for enemies ene4 to ene6.
			if(hit.collider.tag == "heliPad2"){
				heli.transform.GetChild(0).GetComponent<RadarSystem>().enabled = false;
				
				heli.transform.rotation = hit.collider.transform.rotation;
				
				hit.collider.tag = "done";
				print ("it is heliPad......");
				sniperUI[0].SetActive(true);
				sniperUI[1].SetActive(true);
				joy1.SetActive (false);

				joy2.SetActive (false);

				sniper.SetActive (true);
				if (activator) {
					activator = false;
					StartCoroutine ("activateAnemy");
					if(ene4)
					{
						ene4.GetComponent<charterscript2> ().enabled = false;
						ene4.GetComponent<charterstop> ().enabled = true;
						ene4.GetComponent<Animation> ().CrossFade ("run");
					}
					if(ene5)
					{
						ene5.GetComponent<charterscript2> ().enabled = false;
						ene5.GetComponent<charterstop> ().enabled = true;
						ene5.GetComponent<Animation> ().CrossFade ("run");
					}
					if(ene6)
					{
						ene6.GetComponent<charterscript2> ().enabled = false;
						ene6.GetComponent<charterstop> ().enabled = true;
						ene6.GetComponent<Animation> ().CrossFade ("run");
					}
					
					
				}
				



			}

		}
		
		
	}

	IEnumerator activateAnemy() {
		yield return new WaitForSeconds (2f);
		activator = true;
	}
	IEnumerator Dai_Fail(){
		print ("it is called......");
		yield return new WaitForSeconds (1f);
		Time.timeScale = 0;
		GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
	}
	
	/// <summary>
	/// Spawns Effect at the helicopter's pose and copies its velocity so the debris keeps moving.
	/// The torque is random Euler angles, each 0 to 360, scaled by an integer from 100 to 1999,
	/// since the int overload of Random.Range excludes the maximum.
	/// </summary>
	void Dead(){
		if (Effect && heli) {

			GameObject spawnedDead =  (GameObject)Instantiate(Effect, heli.transform.position, heli.transform.rotation);
			if(heli.GetComponent<Rigidbody>() && spawnedDead.GetComponent<Rigidbody>()){
				spawnedDead.GetComponent<Rigidbody>().velocity = heli.GetComponent<Rigidbody>().velocity;
				spawnedDead.GetComponent<Rigidbody>().AddTorque(Random.rotation.eulerAngles * Random.Range(100,2000));

			}

			}
		// The helicopter is destroyed whether or not an effect was spawned.
		Destroy (heli.gameObject);
	}
}
