using UnityEngine;

/// <summary>
/// Holds the life-bar flag that bar.Start clears.
/// </summary>
public class CharterScript : MonoBehaviour {

	public static bool lifeBarChecker;
}
