using UnityEngine;

public class tyrerotate1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// A fixed 10 degrees a frame about z, so the spin follows frame rate.
		transform.Rotate (0, 0, 10);
	}
}
