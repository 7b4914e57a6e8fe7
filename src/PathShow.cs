/*
 * Draws editor gizmo lines that join the transforms under this object, in the order
 * GetComponentsInChildren returns them.
 */
using UnityEngine;
public class PathShow : MonoBehaviour {

    public Transform[] AllPaths;
    public Color Cgizmoz;
    void OnDrawGizmos()
    {
        AllPaths = GetComponentsInChildren<Transform>();
        for (int k = 0; k < AllPaths.Length; k++)
        {
            // Index 0 is this transform itself, so drawing begins at k = 2 and links entry 1 to
            // entry 2 onward.
            if (k > 1 && AllPaths[k] != this.transform)
            {
                Gizmos.DrawLine(AllPaths[k - 1].position, AllPaths[k].position);
            }
        }
    }
}
