/*
 * Publishes each tagged character's distance to the player through static fields that other
 * scripts can read without a reference. Every instance reads the int tag field of its own
 * charterscript2. Each frame, it writes the straight-line distance between the player and itself
 * into the static slot with that number.
 */
using UnityEngine;

public class distanceMeter : MonoBehaviour {
	public GameObject player;

	/// <summary>
	/// One shared slot per tag from 1 to 15, holding the latest distance in world units.
	/// </summary>
	public static float distance1;
	public static float distance2;
	public static float distance3;
	public static float distance4;
	public static float distance5;
	public static float distance6;
	public static float distance7;
	public static float distance8;
	public static float distance9;
	public static float distance10;
	public static float distance11;
	public static float distance12;
	public static float distance13;
	public static float distance14;
	public static float distance15;

	/// <summary>
	/// Every instance's Start resets all fifteen slots, not only its own, so slots start at 20
	/// until their owner's first Update.
	/// </summary>
	void Start () {
		distance1 = 20;
		distance2 = 20;
		distance3 = 20;
		distance4 = 20;
		distance5 = 20;
		distance6 = 20;
		distance7 = 20;
		distance8 = 20;
		distance9 = 20;
		distance10 = 20;
		distance11 = 20;
		distance12 = 20;
		distance13 = 20;
		distance14 = 20;
		distance15 = 20;
    }

	// Update is called once per frame
	void Update () {
		// Only the branch equal to the tag runs; a tag outside 1 to 15 updates no slot. If two
		// instances share a tag, the one whose Update runs last in the frame decides the value.
		if(GetComponent<charterscript2>().tag == 1){
			distance1 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 2){
			distance2 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 3){
			distance3 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 4){
			distance4 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 5){
			distance5 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 6){
			distance6 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 7){
			distance7 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 8){
			distance8 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 9){
			distance9 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 10){
			distance10 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 11){
			distance11 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 12){
			distance12 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 13){
			distance13 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 14){
			distance14 = Vector3.Distance(player.transform.position, transform.position);
		}
		if(GetComponent<charterscript2>().tag == 15){
			distance15 = Vector3.Distance(player.transform.position, transform.position);
		}
	}
}
