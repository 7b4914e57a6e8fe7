using UnityEngine;

/// <summary>
/// Switched on by enemyDetector while the player is within 5 units: the enemy turns to face him.
/// </summary>
public class LookAtTarget : MonoBehaviour {

	Transform player;

	void Start () {
		player = GameObject.FindWithTag ("Player").transform;
	}

	void Update () {
		transform.LookAt (new Vector3 (player.position.x, transform.position.y, player.position.z));
	}
}
