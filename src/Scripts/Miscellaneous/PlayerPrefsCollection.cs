/*
 * Enumerates four preference entries with explicit values zero to three.
 */
using UnityEngine;

public enum PlayerPrefsCollection {
	LevelList = 0,
	LastCompletedLevel = 1,
	SoundVolume = 2,
	RateUs = 3,
}
