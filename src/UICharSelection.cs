using UnityEngine;

/// <summary>
/// Keeps the player prefab that a portrait chose.
/// </summary>
public class UICharSelection : MonoBehaviour {

	public GameObject selectedPlayer;

	public void SelectPlayer(GameObject playerPrefab) {
		selectedPlayer = playerPrefab;
	}
}
