/*
 * Fires a missile when the static isBulletFired flag is set, and counts hits on enemies. Update
 * spawns effect2 here and Missile at bulletPos, destroys the missile after 0.5 s, clears the flag,
 * then moves the live missile 5 units forward each frame. On an Enemy-tagged trigger, hits one and
 * two repaint enemy parts, and hit three hides and removes the enemy.
 */
using UnityEngine;

public class fireController : MonoBehaviour {

	public Material newMaterial;
	public static bool isBulletFired = false;
	public GameObject bullet; 
	public GameObject Missile;
	public GameObject chunks;
	public GameObject effect;

	public GameObject chunks2;
	public GameObject effect2;

	public GameObject chunks3;
	public GameObject effect3;


	public Transform bulletPos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
    	if(isBulletFired==true){
    		chunks2 = Instantiate(effect2, transform.position, transform.rotation) as GameObject;
       	bullet = Instantiate(Missile, bulletPos.position, bulletPos.rotation) as GameObject;
        	if (bullet) {
            	Destroy(bullet, 0.5f);
        	}

    	isBulletFired = false;
    	}
    	if (bullet) {
        	bullet.transform.Translate(Vector3.forward * 5.0f);
   	}

		
	}

	/// <summary>
	/// Static, so hits on any enemy from any instance add to this one count.
	/// </summary>
	public static int enemyLifeCount=0;

	void OnTriggerEnter(Collider col){
		if (col.tag == "Enemy") {
			print ("Enemy is fired......!");
			// Destroy is deferred past the current frame, so transform.position below still reads
			// this object.
			Destroy (gameObject);

			chunks = Instantiate (effect, transform.position, transform.rotation) as GameObject;
			enemyLifeCount++;

			if (enemyLifeCount == 1) {
				if (col.transform.GetChild (0).GetChild (0).gameObject) {
					col.transform.GetChild (0).GetChild (0).GetComponent<MeshRenderer>().material = newMaterial;
				} else {
					enemyLifeCount = 2;
				}
			}

			if (enemyLifeCount == 2) {
				if (col.transform.GetChild (0).GetChild (1).gameObject) {
					col.transform.GetChild (0).GetChild (1).GetComponent<MeshRenderer>().material = newMaterial;
				} else {
					enemyLifeCount = 3;
				}
			}

			if (enemyLifeCount == 3) {
				enemyLifeCount = 0;
					col.transform.GetChild (0).gameObject.SetActive (false);

					chunks3 = Instantiate (effect3, col.transform.position, col.transform.rotation) as GameObject;
					Destroy (col.gameObject);
				
					TimeController.enemyCounter++;
			}
		}
	}

}
