// Stand-in for the plane asset's damage component, not the asset itself: it keeps the HP that
// planeHeath reads.
using UnityEngine;

public class DamageManager : MonoBehaviour
{
	public int HP;
}
