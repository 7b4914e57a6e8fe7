using UnityEngine;

/// <summary>
/// Switched on by VehicleCollisionDetecter on an enemy that the driven car hit: the enemy turns to
/// face that car.
/// </summary>
public class LookAtTarget1 : MonoBehaviour {

	void Update () {
		Transform car = carPicker.selectedCar.transform;
		transform.LookAt (new Vector3 (car.position.x, transform.position.y, car.position.z));
	}
}
