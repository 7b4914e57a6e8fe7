using UnityEngine;

/// <summary>
/// Has no fields, and Start and Update do nothing.
/// </summary>
public class PlayerSeeker : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
