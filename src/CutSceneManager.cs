/*
 * Plays story and dialogue cut scenes chosen by the level index saved in PlayerPrefs. Start
 * registers the singleton, Initialize picks the matching CutScene entry and copies its strings
 * into character arrays, and CutSceneHandler launches one timeline coroutine for that index. Each
 * timeline toggles panels and sprites on fixed waits and starts TikTik, which types a character
 * array into a Text with a sound per letter. Typing runs alongside the timeline, so the waits, not
 * the text length, decide when panels switch.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class CutSceneManager : MonoBehaviour
{
	public static CutSceneManager instance;

	/// <summary>
	/// Per-level settings; the flags decide which strings Initialize copies and which speaker talks
	/// first.
	/// </summary>
	[System.Serializable]
	public class CutScene
	{
		public string name;

		public bool isFirstLevel;
		public bool isBossConversation;
		public bool isPlayerConversation;
		public bool isPlayerFirst;
		public bool isBossFirst;

		public string playerConversation_String;
		public string bossConversation_String;

		public Sprite mainBoss_Sprite;
	}

	public AudioSource typingSound;
	public AudioClip typerClip;

	[SerializeField]
	CutScene[] cutSceneProperties;

	[SerializeField]
	CutScene activeCutScene;

	[Header("For First Level")]
	public GameObject firstLevelStoryParent;
	public string firstLevelStarting_String;
	public Text firstLevelStory_Text;
	public Image firstLevelCity_Image;
	public Sprite destroyCity_Sprite;
	public Sprite threeRegion_Sprite;
	[Header("For Player")]
	public GameObject playerParent;
	public Image player_Boss_Image;
	public Sprite[] player_Sprite;
	public Text player_Boss_Conversation_Text;
	public string paulLastWords;

	[Header("Speed For Tik Tik")]
	public float tikTik_Speed;

	int selectedLevel;

	/// <summary>
	/// Each array stays null when Initialize skips it, and TikTik then types nothing.
	/// </summary>
	char[] conversation_Char_Player;
	char[] conversation_Char_Boss;
	char[] conversation_Char_First_Level;
	char[] conversation_Last_Words;

	void Singleton ()
	{
		if(instance != null && instance != this)
		{
			Destroy(this.gameObject);
		}
		else
		{
			instance = this;
		}
	}

	/// <summary>
	/// Initialize must run before CutSceneHandler because the timelines read activeCutScene and the
	/// arrays it fills.
	/// </summary>
	void Start ()
	{
		Singleton ();

		Initialize ();

		CutSceneHandler ();
	}

	void Initialize ()
	{
		// GetInt returns 0 when the key is missing, which leads to the first-level timeline.
		selectedLevel = PlayerPrefs.GetInt ("LevelSelected");
		activeCutScene = cutSceneProperties[selectedLevel];

		if (paulLastWords.Length > 0)
		{
			conversation_Last_Words = new char[paulLastWords.Length];
			paulLastWords.CopyTo (0, conversation_Last_Words, 0, paulLastWords.Length);
		}

		if (activeCutScene.isPlayerConversation)
		{
			conversation_Char_Player = new char[activeCutScene.playerConversation_String.Length];
			activeCutScene.playerConversation_String.CopyTo (0, conversation_Char_Player, 0, activeCutScene.playerConversation_String.Length);
		}

		if (activeCutScene.isBossConversation)
		{
			conversation_Char_Boss = new char[activeCutScene.bossConversation_String.Length];
			activeCutScene.bossConversation_String.CopyTo (0, conversation_Char_Boss, 0, activeCutScene.bossConversation_String.Length);
		}

		if (activeCutScene.isFirstLevel)
		{
			// Allocated even when the story string is empty; a zero-length array types nothing,
			// but TikTik still waits 1.5 s.
			conversation_Char_First_Level = new char[firstLevelStarting_String.Length];
			if (firstLevelStarting_String.Length > 0)
			{
				firstLevelStarting_String.CopyTo (0, conversation_Char_First_Level, 0, firstLevelStarting_String.Length);
			}
		}
	}

	/// <summary>
	/// Indices outside these lists, such as 2 or 4, start no cut scene.
	/// </summary>
	public void CutSceneHandler ()
	{
		if (selectedLevel == 0)
		{
			StartCoroutine (FirstLevel ());
		}
		else if (selectedLevel == 1 || selectedLevel == 5 || selectedLevel == 9)
		{
			StartCoroutine (OtherLevels ());
		}
		else if (selectedLevel == 3 || selectedLevel == 7 || selectedLevel == 11 || selectedLevel == 14)
		{
			StartCoroutine (Level_Four_At_End ());
		}
	}

	/// <summary>
	/// With isFirstLevel the destroyed-city image shows at 0 s, the story types from 3 s, the
	/// player panel replaces it at 9 s, the city image hides at 14 s, the three-region image shows
	/// at 15 s and both panels hide at 18.5 s. Without it the story array is null, and the swap and
	/// hide happen at 6 s and 14.5 s.
	/// </summary>
	IEnumerator FirstLevel ()
	{
		if (activeCutScene.isFirstLevel)
		{
			yield return new WaitForSeconds (0.0f);
			FirstLevelStory (2);
			yield return new WaitForSeconds (3f);
		}

		StartCoroutine (TikTik (conversation_Char_First_Level, firstLevelStory_Text));

		yield return new WaitForSeconds (6f);
		firstLevelStoryParent.SetActive (false);

		playerParent.SetActive (true);
		StartCoroutine (TikTik (conversation_Char_Player, player_Boss_Conversation_Text));

		yield return new WaitForSeconds (5f);
		if (activeCutScene.isFirstLevel)
		{
			firstLevelCity_Image.gameObject.SetActive (false);
			yield return new WaitForSeconds (1f);
			FirstLevelStory (1);
		}

		yield return new WaitForSeconds (3.5f);
		firstLevelStoryParent.SetActive (false);
		playerParent.SetActive (false);
	}

	/// <summary>
	/// The sound plays before each wait and the letter is added after it, appending to whatever the
	/// Text already holds, so callers must clear the Text before reuse. Callers start this with
	/// StartCoroutine rather than yielding on it, so the final 1.5 s holds up no timeline.
	/// </summary>
	IEnumerator TikTik (char[] stringToBeDisplay, Text targetText)
	{
		if (stringToBeDisplay != null)
		{
			for (int i = 0; i < stringToBeDisplay.Length; i++)
			{
				typingSound.PlayOneShot (typerClip);

				yield return new WaitForSeconds (tikTik_Speed);
				targetText.text = targetText.text + stringToBeDisplay [i];
			}
			yield return new WaitForSeconds (1.5f);
		}
	}

	/// <summary>
	/// 2 shows the destroyed-city sprite, 1 shows the three-region sprite and clears and hides the
	/// story text's parent, and any other value only activates the story parent.
	/// </summary>
	void FirstLevelStory (int index)
	{
		firstLevelStoryParent.SetActive (true);

		if (index == 2)
		{
			firstLevelCity_Image.sprite = destroyCity_Sprite;
			firstLevelCity_Image.gameObject.SetActive (true);
		}
		else if (index == 1)
		{
			firstLevelCity_Image.sprite = threeRegion_Sprite;
			firstLevelCity_Image.gameObject.SetActive (true);
			firstLevelStory_Text.text = string.Empty;
			firstLevelStory_Text.transform.parent.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Speaker order comes from isPlayerFirst, then isBossFirst; with neither set the panel shows
	/// for 4 s with nothing typed. The second line gets 4 s before the panel and its parent are
	/// hidden, so at 0.05 s per letter about 80 letters appear.
	/// </summary>
	IEnumerator OtherLevels ()
	{
		yield return new WaitForSeconds (0.0f);

		playerParent.SetActive (true);

		if (activeCutScene.isPlayerFirst)
		{
			playerParent.SetActive(true);
			// The portrait is indexed by the saved SelectedPlayer value, 0 if unset.
			player_Boss_Image.sprite = player_Sprite [PlayerPrefs.GetInt ("SelectedPlayer")];
			StartCoroutine (TikTik (conversation_Char_Player, player_Boss_Conversation_Text));

			yield return new WaitForSeconds (5f);
			player_Boss_Conversation_Text.text = string.Empty;

			// Without a boss sprite the player portrait stays up during the boss line.
			if (activeCutScene.mainBoss_Sprite)
			{
				player_Boss_Image.sprite = activeCutScene.mainBoss_Sprite;
			}
			StartCoroutine (TikTik (conversation_Char_Boss, player_Boss_Conversation_Text));
		}
		else if (activeCutScene.isBossFirst)
		{
			playerParent.SetActive(true);
			player_Boss_Image.sprite = activeCutScene.mainBoss_Sprite;
			StartCoroutine (TikTik (conversation_Char_Boss, player_Boss_Conversation_Text));

			yield return new WaitForSeconds (5f);
			player_Boss_Conversation_Text.text = string.Empty;

			if (player_Sprite [PlayerPrefs.GetInt ("SelectedPlayer")])
			{
				player_Boss_Image.sprite = player_Sprite [PlayerPrefs.GetInt ("SelectedPlayer")];
			}
			StartCoroutine (TikTik (conversation_Char_Player, player_Boss_Conversation_Text));
		}

		yield return new WaitForSeconds (4f);
		playerParent.SetActive (false);
		playerParent.transform.parent.gameObject.SetActive (false);
	}

	/// <summary>
	/// Runs the same exchange as OtherLevels with a 3.5 s gap and a 5 s tail, and hides only
	/// playerParent, leaving its parent active.
	/// </summary>
	IEnumerator Level_Four_At_End ()
	{
		yield return new WaitForSeconds (0.0f);

		playerParent.SetActive (true);
		if (activeCutScene.isPlayerFirst)
		{
			playerParent.SetActive(true);
			player_Boss_Image.sprite = player_Sprite [PlayerPrefs.GetInt ("SelectedPlayer")];
			StartCoroutine (TikTik (conversation_Char_Player, player_Boss_Conversation_Text));

			yield return new WaitForSeconds (3.5f);
			player_Boss_Conversation_Text.text = string.Empty;

			if (activeCutScene.mainBoss_Sprite)
			{
				player_Boss_Image.sprite = activeCutScene.mainBoss_Sprite;
			}
			StartCoroutine (TikTik (conversation_Char_Boss, player_Boss_Conversation_Text));
		}
		else if (activeCutScene.isBossFirst)
		{
			playerParent.SetActive(true);
			player_Boss_Image.sprite = activeCutScene.mainBoss_Sprite;
			StartCoroutine (TikTik (conversation_Char_Boss, player_Boss_Conversation_Text));

			yield return new WaitForSeconds (3.5f);
			player_Boss_Conversation_Text.text = string.Empty;

			if (player_Sprite [PlayerPrefs.GetInt ("SelectedPlayer")])
			{
				player_Boss_Image.sprite = player_Sprite [PlayerPrefs.GetInt ("SelectedPlayer")];
			}
			StartCoroutine (TikTik (conversation_Char_Player, player_Boss_Conversation_Text));
		}

		yield return new WaitForSeconds (5f);
		playerParent.SetActive (false);
	}

	/// <summary>
	/// Must be started with StartCoroutine. After 1 s it shows the panel and its parent, clears the
	/// text and types the last words.
	/// </summary>
	public IEnumerator Paul_Last_Words ()
	{
		yield return new WaitForSeconds (1.0f);
		playerParent.SetActive (true);
		playerParent.transform.parent.gameObject.SetActive (true);
		// Cleared because TikTik appends to the existing text.
		player_Boss_Conversation_Text.text = string.Empty;
		StartCoroutine (TikTik (conversation_Last_Words, player_Boss_Conversation_Text));
	}
}
