/*
 * Serializable entry pairing a named UI GameObject with a showTouchControls flag.
 */
using UnityEngine;

[System.Serializable]
public class UI_Screen
{
	public string UI_Name;
	public GameObject UI_Gameobject;
	public bool showTouchControls;
}
