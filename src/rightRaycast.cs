/*
 * Each frame, casts a 13-unit ray along this object's local right from an offset point. On hitting
 * a collider tagged "crash", it sets TimeController.heliIsCrashed and swaps the heli for a copy of
 * Effect.
 */
using UnityEngine;

public class rightRaycast : MonoBehaviour {

	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;
	public GameObject Effect;
	public GameObject heli;

public	Vector3 frontoffSets;
public	Vector3 leftoffSets;
public	Vector3 riteoffSets;
public	Vector3 backoffSets;
	
	void  Start (){
		
	}
	
	void Update () {
	
	// The 13-long direction and the cast distance of 13 make the drawn debug ray show exactly the
	// tested span.
	Vector3 fwd = transform.TransformDirection(Vector3.right * 13);
		Debug.DrawRay(transform.position + frontoffSets , fwd, Color.red);    
		if (Physics.Raycast(transform.position + frontoffSets , fwd, out hit, 13 ))
	{
	    if (hit.collider.tag == "crash")
	    {
		TimeController.heliIsCrashed = true;
        	Dead();
		}
	  }
	  
	 }
		
	  
	  void Dead ()
	{
		if (Effect && heli)
			{
			     var spawnedDead =(GameObject)Instantiate (Effect, heli.transform.position, heli.transform.rotation);
			     if (heli.GetComponent<Rigidbody>() && spawnedDead.GetComponent<Rigidbody>())
			     {
				spawnedDead.GetComponent<Rigidbody>().velocity = heli.GetComponent<Rigidbody>().velocity;
				// The copy takes over the heli's velocity and spins with a random torque, scaled
				// by an integer from 100 to 1999.
				spawnedDead.GetComponent<Rigidbody>().AddTorque(Random.rotation.eulerAngles * Random.Range(100,2000));
			     }
			}
		
	        Destroy(heli.gameObject);
	  }
}
