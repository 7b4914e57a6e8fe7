using UnityEngine;

public class tyrerotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A fixed 9 degrees a frame, so the spin follows frame rate.
		transform.Rotate (9, 0, 0);
		
	}

}
