/*
 * Loads a scene after a screen fade, ignoring further requests while a load is pending.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class UISceneLoader : MonoBehaviour
{
	private bool loadSceneInProgress = false;

	public void LoadScene(string sceneName) {
		if(loadSceneInProgress == true) {
			return;
		}

		StartCoroutine( LoadSceneCoroutine(sceneName) );
	}

	IEnumerator LoadSceneCoroutine(string sceneName) {
		loadSceneInProgress = true;

		UIFader fader = FindObjectOfType(typeof(UIFader)) as UIFader;
		if(fader != null) {
			// With a 0.4 s delay and 0.4 s fade, the screen is dark by 0.8 s, before the load at
			// 1.0 s.
			fader.Fade(UIFader.FADE.FadeOut, 0.4f, 0.4f);
		}

		yield return new WaitForSeconds(1.0f);

		SceneManager.LoadScene(sceneName);
		loadSceneInProgress = false;
	}
}
