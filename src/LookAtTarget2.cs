using UnityEngine;

/// <summary>
/// On the player: turns him to face target, the enemy that enemyDetector last found within reach.
/// </summary>
public class LookAtTarget2 : MonoBehaviour {

	public Transform target;

	void Update () {
		if (target)
			transform.LookAt (new Vector3 (target.position.x, transform.position.y, target.position.z));
	}
}
