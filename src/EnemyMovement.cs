/*
 * Turns this object toward the Player each frame and, while it is within range, walks it forward
 * at 3 units per second. stop keeps its default of 0, so the last branch only runs at distance 0.
 */
using UnityEngine;


public class EnemyMovement : MonoBehaviour{
	private Transform target;
	float stop;
	Transform myTransform;
	float moveSpeed = 3f;
	float rotationSpeed = 3f;
	float range = 10f;
	float range2 = 10f;

	// Use this for initialization
	
	void Awake (){
		// Cache your transform!!! Transform lookups are expensive!
		myTransform = transform;
	}
	void Start () {
		target = GameObject.FindWithTag("Player").transform;
		
	}
	
	// Update is called once per frame
	void Update () {// OBS!!! dangerous to compare floats 
		float distance = Vector3.Distance(myTransform.position, target.position);
		
		// range and range2 are both 10, so this branch matches only a distance of exactly 10.
		if(distance <= range2 && distance >= range) {
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
			}
		else if(distance <= range && distance > stop) {
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
			// Movement follows the current facing, which Slerp eases toward the player at
			// rotationSpeed*deltaTime per frame, so the path curves rather than heading straight
			// at the target.
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			
		}
		else if (distance <= stop)
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
			
	}
}
