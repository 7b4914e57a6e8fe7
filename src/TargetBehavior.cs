/*
 * Marks a target as Static, Moving or Flying, one value each.
 */
using UnityEngine;

public enum TargetBehavior
{
		Static,
		Moving,
		Flying
} 
