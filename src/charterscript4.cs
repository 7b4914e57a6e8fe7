using UnityEngine;

/// <summary>
/// A pedestrian, tagged "walker", that walks its path as charterscript2 does.
/// </summary>
public class charterscript4 : charterscript2 {
}
