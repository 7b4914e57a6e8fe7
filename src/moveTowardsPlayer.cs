using UnityEngine;

/// <summary>
/// Holds a Player reference but does no work each frame.
/// </summary>
public class moveTowardsPlayer : MonoBehaviour {

	public GameObject Player;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
