using UnityEngine;

public class heliSmallFanRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Rotates by a fixed 50 degrees a frame about x, so the spin speed follows frame rate.
		transform.Rotate (50, 0, 0);
			
	}

}
