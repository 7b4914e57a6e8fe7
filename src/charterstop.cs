using UnityEngine;

/// <summary>
/// Switched on by bottomRaycast when the heli lands on this enemy's pad: runs to the player, stops
/// beside him and sets lifeBarChecker, which bar reads and bar.Start clears.
/// </summary>
public class charterstop : MonoBehaviour {

	public static bool lifeBarChecker;
	public float speed = 5f;
	public float stopDistance = 1.5f;
	Transform player;

	void Start () {
		player = GameObject.FindWithTag ("Player").transform;
	}

	void Update () {
		Vector3 target = new Vector3 (player.position.x, transform.position.y, player.position.z);
		transform.LookAt (target);
		if (Vector3.Distance (transform.position, target) > stopDistance) {
			transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		} else {
			GetComponent<Animation> ().Stop ("run");
			lifeBarChecker = true;
		}
	}
}
