using UnityEngine;

/// <summary>
/// Holds the tutorial's scene references but does no work each frame.
/// </summary>
public class tutorial : MonoBehaviour {

	public GameObject player;

	public GameObject enemystart;

	public GameObject gernade;

	public GameObject btnnext;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
