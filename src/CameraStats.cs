/*
 * Serializable record pairing a level name with two float bounds.
 */
using UnityEngine;

[System.Serializable]
public class CameraStats {
	public string levelName;

	public float minLeft;
	public float maxRight;
}
