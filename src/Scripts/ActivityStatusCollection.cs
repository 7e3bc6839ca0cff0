/*
 * Enumerates three activity states, Idle, Move and Push, with default values zero to two.
 */
using UnityEngine;
public enum ActivityStatusCollection{
	Idle,
	Move,
	Push,
}
