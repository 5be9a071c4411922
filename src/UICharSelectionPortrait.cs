/*
 * A portrait button that marks itself selected on click and hands its player prefab to the first
 * UICharSelection found.
 */
using UnityEngine;

public class UICharSelectionPortrait : MonoBehaviour {

	#region PUBLIC VARS

	public bool Selected;

	[Header("The Player Character Prefab")]
	public GameObject PlayerPrefab;

	[Header("HUD Portrait")]
	public Sprite HUDPortrait;

	#endregion

	#region GENERIC

	public void OnClick () {
		Selected = true;
		// If none exists, only Selected changes.
		UICharSelection charsel = FindObjectOfType(typeof(UICharSelection)) as UICharSelection;
		if(charsel) {
			charsel.SelectPlayer(PlayerPrefab);
		}
	}

	#endregion
}
