/*
 * Sets a bomb sound's volume from the distance between the player and this object each frame, in
 * steps of 0.1 per 20 units. It also publishes that distance in a static field.
 */
using UnityEngine;

public class bombDistance : MonoBehaviour {

 public static float distance;
 public GameObject player;
 public GameObject bombSound;
	void Start () {
	
	}
	
	void Update () {
	distance = Vector3.Distance(player.transform.position , transform.position);
	print("bombDistance = " + distance);

	// Between 200 and 205 no band matches, so the volume from the previous frame is kept.
	if (distance > 205)
	{
	 bombSound.GetComponent<AudioSource>().volume = 0f;
	}
	
	// Example: a distance of 150 falls in the 160 to 140 band and gives volume 0.3.
	if (distance <= 200 && distance > 180)
	{
	bombSound.GetComponent<AudioSource>().volume = 0.1f;
	}
	
	if (distance <= 180 && distance > 160)
	{
	bombSound.GetComponent<AudioSource>().volume = 0.2f;
	}
	
	if (distance <= 160 && distance > 140)
	{
	bombSound.GetComponent<AudioSource>().volume = 0.3f;
	}
	
	if (distance <= 140 && distance > 120)
	{
	bombSound.GetComponent<AudioSource>().volume = 0.4f;
	}
		
	if (distance <= 120 && distance > 100)
	{
	bombSound.GetComponent<AudioSource>().volume = 0.5f;
	}
	
	if (distance <= 100 && distance > 80)
	{
	bombSound.GetComponent<AudioSource>().volume = 0.6f;
	}
	
	if (distance <= 80 && distance > 60)
	{
	bombSound.GetComponent<AudioSource>().volume = 0.7f;
	}
	
	if (distance <= 60 && distance > 40)
	{
	bombSound.GetComponent<AudioSource>().volume = 0.8f;
	}
	
	if (distance <= 40 && distance > 20)
	{
	bombSound.GetComponent<AudioSource>().volume = 0.9f;
	}
	
	if (distance <= 20)
	{
	bombSound.GetComponent<AudioSource>().volume = 1f;
	}
	}
}
