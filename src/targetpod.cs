using UnityEngine;

public class targetpod : MonoBehaviour {

	public GameObject target1;
	public GameObject target2;

	/// <summary>
	/// Static, so any script can switch the aim, and only 1 and 2 have an effect.
	/// </summary>
	public static int targetCounter = 1;
	// Use this for initialization
	void Start () {
		targetCounter = 1;
	}
	
	// Update is called once per frame
	void Update () {

		// Any other counter value leaves the pod aimed wherever it last pointed.
		if (targetCounter == 1) {
			transform.LookAt (target1.transform);
		} else if (targetCounter == 2) {
			transform.LookAt (target2.transform);
		}
	}

}
