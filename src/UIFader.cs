/*
 * Fades an Image's alpha over time: FadeIn goes from opaque to transparent and then disables the
 * image, while FadeOut goes from transparent to opaque and leaves it enabled.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class UIFader : MonoBehaviour {

	public Image img;

	#region PUBLIC VARS

	public enum FADE {
		FadeIn,
		FadeOut
	};

	public void Fade(FADE fadeDir, float fadeDuration, float StartDelay) {
		if(img != null) {
			if(fadeDir == FADE.FadeIn) {
				StartCoroutine(FadeCoroutine(1.0f, 0.0f, fadeDuration, StartDelay, true));
			}
			if(fadeDir == FADE.FadeOut) {
				StartCoroutine(FadeCoroutine(0.0f, 1.0f, fadeDuration, StartDelay, false));
			}
			
		}
	}

	#endregion

	#region PRIVATE VARS

	/// <summary>
	/// t grows by deltaTime/Duration each frame, so at 60 fps a 0.4 s fade takes about 24 frames.
	/// The final alpha is set exactly after the loop.
	/// </summary>
	IEnumerator FadeCoroutine(float From, float To, float Duration, float StartDelay, bool DisableOnFinish) {
		yield return new WaitForSeconds(StartDelay);

		float t = 0.0f;

		Color col = img.color;

		img.enabled = true;
		img.color = new Color(col.r,col.g,col.b,From);

		while(t < 1.0f) {
			float _a = Mathf.Lerp(From, To, t);
			img.color = new Color(col.r,col.g,col.b,_a);

			t += Time.deltaTime / Duration;
			yield return 0;
		}

		img.color = new Color(col.r,col.g,col.b,To);
		img.enabled = !DisableOnFinish;

	}

	#endregion
}
