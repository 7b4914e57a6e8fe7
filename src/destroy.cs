using UnityEngine;

public class destroy : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        // Removes the object 0.4 seconds after it spawns, for short-lived effects.
        Destroy(gameObject, 0.4f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
