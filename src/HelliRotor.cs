using UnityEngine;

public class HelliRotor : MonoBehaviour {
	
	public float rotationsPerMinute;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// rpm × 360 degrees / 60 seconds = 6 × rpm degrees per second about local y.
		transform.Rotate(new Vector3(0, 6.0f * rotationsPerMinute * Time.deltaTime, 0));
	}
}
