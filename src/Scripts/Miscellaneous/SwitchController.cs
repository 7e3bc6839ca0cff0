/*
 * Enumerates whether a switch acts on one side or on both sides.
 */
using UnityEngine;

public enum SwitchType {
	OneSide,
	BothSides,
}
