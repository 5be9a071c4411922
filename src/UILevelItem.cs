/*
 * LevelData describes one level entry; UILevelItem is its menu button, storing the level id
 * globally and loading the scene on submit or pointer press.
 */
using UnityEngine;

using UnityEngine.EventSystems;

[System.Serializable]
public class LevelData {
	public Sprite levelSprite;

	[HideInInspector]public int levelId;
	public string levelTitle = string.Empty;
	public string sceneToLoad = string.Empty;
}

public class UILevelItem :UIButtonEvents
{
	public LevelData levelData;

	public override void OnSelect(BaseEventData eventData) {
		//play audio

		float timeToPass = Time.time - menuOpenTime;
		// Skips the select sound when selection happens within 0.1 s of menuOpenTime.
		if(timeToPass > 0.1f) {
			GlobalAudioPlayer.PlaySFX(SFXOnButtonSelect);
		}
	}

	public override void OnSubmit(BaseEventData eventData) {
		//play audio
		GlobalAudioPlayer.PlaySFX(SFXOnButtonPress);

		GlobalGameSettings.currentLevelId = (levelData.levelId);

		LoadScene(levelData.sceneToLoad);
	}

	public override void OnPointerDown (PointerEventData eventData)
	{
		// A pointer press takes the same path as a submit.
		OnSubmit(new BaseEventData(EventSystem.current));
	}
}
