using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A kit menu button: the event system's select, submit and pointer-down reach it, and it plays
/// its sounds and loads scenes through the scene's UISceneLoader.
/// </summary>
public class UIButtonEvents : MonoBehaviour, ISelectHandler, ISubmitHandler, IPointerDownHandler
{
	public string SFXOnButtonSelect = "";
	public string SFXOnButtonPress = "";

	[HideInInspector]
	public float menuOpenTime;

	void OnEnable() {
		menuOpenTime = Time.time;
	}

	public virtual void OnSelect(BaseEventData eventData) {
	}

	public virtual void OnSubmit(BaseEventData eventData) {
	}

	public virtual void OnPointerDown(PointerEventData eventData) {
	}

	public void LoadScene(string sceneName) {
		UISceneLoader loader = FindObjectOfType(typeof(UISceneLoader)) as UISceneLoader;
		if(loader) {
			loader.LoadScene(sceneName);
		}
	}
}
