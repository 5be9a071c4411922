using UnityEngine;

/// <summary>
/// Plays the scene's sound effects by clip name.
/// </summary>
public class GlobalAudioPlayer : MonoBehaviour
{
	public static GlobalAudioPlayer instance;
	public AudioSource audioSource;
	public AudioClip[] clips;

	void Awake() {
		instance = this;
	}

	public static void PlaySFX(string sfxName) {
		if(!instance) {
			return;
		}
		foreach(AudioClip clip in instance.clips) {
			if(clip.name == sfxName) {
				instance.audioSource.clip = clip;
				instance.audioSource.Play();
				return;
			}
		}
	}
}

/// <summary>
/// Settings that outlive a scene: the level that a level item chose.
/// </summary>
public static class GlobalGameSettings
{
	public static int currentLevelId;
}
