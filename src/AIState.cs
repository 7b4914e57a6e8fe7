/*
 * Names four states: Idle, Patrol, Attacking and TurnPosition, one at a time.
 */
using UnityEngine;

public enum AIState
{
		Idle,
		Patrol,
		Attacking,
		TurnPosition
}
