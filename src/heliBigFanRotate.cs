using UnityEngine;

public class heliBigFanRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Rotates by a fixed 50 degrees a frame, so the spin speed follows frame rate.
		transform.Rotate (0, 50, 0);
			
	}

}
