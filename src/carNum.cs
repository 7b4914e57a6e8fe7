using UnityEngine;

public class carNum : MonoBehaviour
{
	/// <summary>
	/// Hides Component.tag inside this class.
	/// </summary>
	public int tag;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
