using UnityEngine;

public class cuberotatecamera : MonoBehaviour {

    /// <summary>
    /// Reset in Start so a scene reload does not carry over the static value.
    /// </summary>
    public static bool tyreR = false;
	// Use this for initialization
	void Start () 
    {
        tyreR = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // The fixed step per frame makes the spin speed depend on frame rate. At 60 fps it is 48
        // degrees per second.
        this.transform.Rotate(0, 0.8f, 0);
	}
}
