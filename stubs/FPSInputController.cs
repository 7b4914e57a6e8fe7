// Stand-in for the first-person controller asset's input component, not the asset itself: the scripts
// only switch it on.
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
}
