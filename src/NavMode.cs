/*
 * Names three modes, Third, Cockpit and None; one is chosen at a time.
 */
using UnityEngine;

public enum NavMode
{
		Third,
		Cockpit,
		None
}
