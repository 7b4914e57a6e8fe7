using UnityEngine;

/// <summary>
/// Every instance writes the same shared static distance of 20 when it starts.
/// </summary>
public class PlayerDetector : MonoBehaviour 
{
	public static float distance;
	public GameObject player;
	public int tag;
	private bool disCheck;
	// Use this for initialization
	void Start () 
	{
		distance = 20.0f;
		disCheck = false;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
