// Stand-in for the radar asset's component, not the asset itself: the scripts only switch it on and off.
using UnityEngine;

public class RadarSystem : MonoBehaviour
{
}
