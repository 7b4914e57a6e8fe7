using UnityEngine;

/// <summary>
/// Holds the life-bar flag that bar.Start clears.
/// </summary>
public class charterscript5 : MonoBehaviour {

	public static bool lifeBarChecker;
}
