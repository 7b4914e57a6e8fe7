/*
 * Each frame reads HP from fighter's DamageManager and sets this object's x scale by band, keeping
 * y at 1 and z fixed. For example, HP 45 falls in 41–50 and gives 0.55. HP exactly 10 gives 0.15,
 * and below 10 gives 0. Above 90 no branch matches, so the scale is left as it was.
 */
using UnityEngine;

public class planeHeath : MonoBehaviour {

	public GameObject fighter;

	private int health;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		health = fighter.GetComponent<DamageManager> ().HP;

		if (health <= 90 && health > 70) {
			transform.localScale = new Vector3 (0.7f, 1f, 0.005145343f);
		} else if (health <= 70 && health > 60) {
			transform.localScale = new Vector3 (0.65f, 1f, 0.005145343f);
		} else if (health <= 60 && health > 50) {
			transform.localScale = new Vector3 (0.6f, 1f, 0.005145343f);
		} else if (health <= 50 && health > 40) {
			transform.localScale = new Vector3 (0.55f, 1f, 0.005145343f);
		} else if (health <= 40 && health > 30) {
			transform.localScale = new Vector3 (0.45f, 1f, 0.005145343f);
		} else if (health <= 30 && health > 20) {
			transform.localScale = new Vector3 (0.35f, 1f, 0.005145343f);
		} else if (health <= 20 && health > 10) {
			transform.localScale = new Vector3 (0.25f, 1f, 0.005145343f);
		}  else if (health == 10) {
			transform.localScale = new Vector3 (0.15f, 1f, 0.005145343f);
		} else if (health < 10) {
			transform.localScale = new Vector3 (0f, 1f, 0.005145343f);
		}

	}
}
