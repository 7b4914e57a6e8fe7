/*
 * Casts a two-unit ray forward each frame and shares what it hits through static fields that other
 * scripts read. An Enemy hit becomes the shared target and has its charterscript2 disabled; until
 * anicontroller is set true again, the first such hit also plays idle and raises
 * enemyDetector.canPunch. Any other hit clears bar2.playerHealth. A car hit becomes the target and
 * is wrecked once carCounter reaches 3; carCounter is only ever reset in this class.
 */
using UnityEngine;

public class DetectEnemyNum : MonoBehaviour {
	public static bool anicontroller=true;
	RaycastHit hit;
	RaycastHit lefthit;
	RaycastHit ritehit;
	RaycastHit backhit;
	Ray ray;
	public Vector3 frontoffSets;
	public Vector3 leftoffSets;
	public Vector3 riteoffSets;
	public Vector3 backoffSets; 
	 
	public static int enemyTag;
	public static int enemyTag2;
	public static bool enemyDetected;
	public static bool isCarDestroyed;
	public static bool isCar;
	public static int carCounter;
	public static GameObject target;
	// Use this for initialization
	void Start () {
		enemyTag=1;
		enemyTag2=1;
		anicontroller = true;
		carCounter=0;
		isCarDestroyed=false;
		isCar=false;
	}
	
	// Update is called once per frame
	void Update () {
		// Vector3.forward*2 has length two, which sets how long the debug ray is drawn; the cast
		// itself is capped at distance 2.
		Vector3 fwd = transform.TransformDirection (Vector3.forward*2);
		Debug.DrawRay (transform.position+frontoffSets , fwd, Color.red); 
		if (Physics.Raycast (transform.position+frontoffSets , fwd, out hit,2))
		{	
			if(hit.collider.tag=="Enemy")
				{
					target=hit.collider.gameObject;
				// enemyTag is an int, so this reads an integer tag member of PlayerDetector rather
				// than the object's string tag.
				enemyTag=hit.collider.gameObject.GetComponent<PlayerDetector>().tag;	
					hit.collider.gameObject.GetComponent<charterscript2>().enabled=false;
				if(anicontroller)
				{
					enemyDetector.canPunch=true;
						hit.collider.gameObject.GetComponent<Animation>().CrossFade("idle");
					anicontroller=false;
				}
				}
			else
			{
				bar2.playerHealth=false;
			}
			if(hit.collider.tag=="car")
			{
				isCar=true;
				target=hit.collider.gameObject;
				if(carCounter>=3 && !isCarDestroyed)
				{
					isCarDestroyed=true;
					hit.collider.transform.GetChild(5).gameObject.SetActive(true);
					hit.collider.gameObject.AddComponent<Rigidbody>();	
					TimeController.carCounter++;
					// Retagging to done stops later rays from seeing this object as a car, and
					// isCarDestroyed blocks any further car until Start runs again.
					hit.collider.tag="done";    
				}
			}
			else
			{
				// Any hit that is not a car resets the counter to 0.
				carCounter=0;
				isCar=false;
			}
		}
	}
}
