/*
 * After 0.5 s, fades the Image from opaque white to transparent over 2 s, then destroys its
 * GameObject.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class UISpriteFade : MonoBehaviour {

	Image image;

	float Delay = 0.5f;

	float fadeTime = 2.0f;

	bool destroyAtFadeEnd = true;

	IEnumerator Start() {
		yield return new WaitForSeconds(Delay);

		image = GetComponent<Image>();
		float t = 1.0f;
		while(t > 0.0f) {
			if(image) {
				// Forces the colour to white, replacing any tint.
				image.color = new Color(1,1,1,t);
			}
			t -= Time.deltaTime / fadeTime;
			yield return null;
		}

		image.color = new Color(1,1,1,0);

		if(destroyAtFadeEnd) {
			Destroy(gameObject);
		}
	}
}
