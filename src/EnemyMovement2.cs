using UnityEngine;
public class EnemyMovement2 : MonoBehaviour{
	 
	private Transform target;


	// Use this for initialization
	Transform myTransform;
	
	void Awake (){
		// Cache your transform!!! Transform lookups are expensive!
		myTransform = transform;
	}
	public int maxRange;
	public int minRange;
	void Start () {
		target = GameObject.FindWithTag("Player").transform;
		
	}
	
	// Update is called once per frame
	void Update () {
		float distance = Vector3.Distance(myTransform.position, target.position);
		
		
		// Only inside the min/max band does it face the player, pitch included, and move 1 unit
		// per second along its local forward.
		if(distance <= maxRange && distance >= minRange)
		{
			Debug.Log("enemies close");
		   transform.LookAt(target);

		    transform.Translate(Vector3.forward * Time.deltaTime); 
		}
	}
}
