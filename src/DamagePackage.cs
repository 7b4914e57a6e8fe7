/*
 * Pairs an integer damage amount with an Owner GameObject in one value.
 */
using UnityEngine;

public struct DamagePackage
{
	public int Damage;
	public GameObject Owner;
}
