using UnityEngine;

/// <summary>
/// On the main camera: keeps offset from the player and looks at him. carLeaver sends SetTar to
/// follow him again after a drive; VehicleCollisionDetecter sends hit to look at a crash instead.
/// </summary>
public class CameraFollow : MonoBehaviour {

	public Transform player;
	public Vector3 offset;
	Transform target;

	void Start () {
		SetTar ();
	}

	void Update () {
		if (target == player)
			transform.position = player.position + offset;
		transform.LookAt (target);
	}

	void SetTar () {
		target = player;
	}

	void hit (Transform crash) {
		target = crash;
	}
}
