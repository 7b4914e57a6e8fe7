using UnityEngine;

/// <summary>
/// Walks its object along the waypoints under pathsGiven, one after another and round again. tag is
/// the character's number, which distanceMeter and VehicleCollisionDetecter read.
/// </summary>
public class charterscript2 : MonoBehaviour {

	public int tag;
	public GameObject pathsGiven;
	public float speed = 2f;
	int point = 1;

	// Update is called once per frame
	void Update () {
		if (!pathsGiven)
			return;
		// Index 0 is the path itself, so the waypoints start at 1, as PathShow draws them.
		Transform[] waypoints = pathsGiven.transform.GetComponentsInChildren<Transform> ();
		if (point >= waypoints.Length)
			point = 1;
		Vector3 target = waypoints [point].position;
		transform.LookAt (new Vector3 (target.x, transform.position.y, target.z));
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		if (Vector3.Distance (transform.position, target) < 0.1f)
			point++;
	}
}
