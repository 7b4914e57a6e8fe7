/*
 * Spawns a bullet at spawner when Return is pressed, at most once every half second.
 */
using UnityEngine;

public class EnemybulletShooter : MonoBehaviour {
	public Transform spawner;
	public Transform bullet;
	private float timetofire;
	
	void Start () {
		timetofire = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
	if (Input.GetKeyDown("return") && timetofire + 0.5f < Time.time)
		{
			GameObject bulletclone = (GameObject)Instantiate(bullet.gameObject,spawner.transform.position,spawner.transform.rotation);
			
			// The velocity uses this object's forward axis, not the spawner's rotation.
			bulletclone.GetComponent<Rigidbody>().velocity = transform.forward * 100;
			timetofire = Time.time;
		}
	}
}
