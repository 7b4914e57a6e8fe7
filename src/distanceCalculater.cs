using UnityEngine;

public class distanceCalculater : MonoBehaviour {
	public GameObject player;
	public GameObject distanceCube;
	/// <summary>
	/// Static so other scripts can read the latest player-to-cube distance without a reference.
	/// Only one instance should write it.
	/// </summary>
	public static float distance;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
		// Recomputed every frame; both references must be assigned or this throws.
		distance = Vector3.Distance(player.transform.position, distanceCube.transform.position);
		print ("Player Distance = "+distance);
	}
}
