/*
 * Runs the in-game UI. It adopts the kit UI canvas and sets its start-up state, then handles the
 * level complete, fail and pause buttons. Update drives a death countdown that starts once
 * isPlayerDead is set and can be frozen by the credit-continue and purchase flow. Progress is kept
 * in PlayerPrefs under Credits, LevelSelected, PlayerCash and the UnlockLevel keys. Time.timeScale
 * is shared state: Pause sets it to 0, and start-up, Resume and a failed purchase set it back to
 * 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UserInterfaceManager : MonoBehaviour
{
    public static UserInterfaceManager instance;

    [Header("My Canvas Settings")]
    [Header("My Canvas")]
    public GameObject myCanvas;
    public GameObject levelCompleteDialogue;
    public GameObject levelfailDialogue;
    public GameObject pauseDialogue;
    public GameObject countDownDialogue;
    public GameObject buyCreditsDialogue;
    public GameObject rewardedDialogue;
    public GameObject pauseBTN;
    public Text playerCash_Text;
    public Text totalMedalCollected_Text;
    public Text totalEnemiesBeated_Text;
    public Text countDownText;
    public Text creditsText;
    public Text rewardedCreditsText;
    public float countDownTime;

    [Header("-----------------------------------------")]
    [Header("RunTime Refrence to Kit UI Canvas")]
    public GameObject uiCanvas;

    [Header("-----------------------------------------")]
    [Header("RunTime Refrence To Combat Text")]
    public Image combatText;

    [Header("-----------------------------------------")]
    [Header("Random Hit Strings")]
    public Sprite[] randomStringsImage;
    public GameObject loading;
    public AudioSource buttonClickSound;

    [HideInInspector]
    public bool isPlayerDead;

    [HideInInspector]
    public bool once;

    [HideInInspector]
    public bool isContinueButtonPressed;

    /// <summary>
    /// A second instance destroys its own GameObject. Otherwise this object becomes the shared
    /// instance, including when instance already points at it.
    /// </summary>
    void Singleton()
    {
        if (instance != this && instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
        }
    }

    void Start()
    {
        // Order matters: EnableGameObjectsAtStart reads uiCanvas, which SetRefrences assigns.
        Singleton();
        SetRefrences();
        EnableGameObjectsAtStart();
    }

    void SetRefrences()
    {
        // Time.timeScale survives scene loads, so a level reloaded after Pause would otherwise
        // start frozen at 0.
        Time.timeScale = 1;

        //SetText
        creditsText.text = PlayerPrefs.GetInt("Credits").ToString();

        //if kit UI was Not present in scene...
        if (!GameObject.FindGameObjectWithTag("UI"))
        {
            // A UI-tagged object in the scene takes priority. The canvas comes from GameManager's
            // resource instance only when no such object exists.
            uiCanvas = GameManager.instance.resourceInitializedScript.uiCanvasInstance;
        }
        //if kit UI Was present in scene...
        else
        {
            uiCanvas = GameObject.FindGameObjectWithTag("UI");
        }
    }

    void EnableGameObjectsAtStart()
    {
        //Enable pause gamobject of kit UI

        if (uiCanvas)
        {
            // These lookups depend on a fixed hierarchy: the canvas's first child needs at least
            // ten children in this order, or GetChild throws.
            uiCanvas.transform.GetChild(0).GetChild(4).gameObject.SetActive(true);
            //capture the combat text part of kit UI at run time...
            combatText = uiCanvas.transform.GetChild(0).GetChild(9).GetComponent<Image>();

            //disable level complete and level fail and coins UI
            uiCanvas.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
            uiCanvas.transform.GetChild(0).GetChild(8).gameObject.SetActive(false);

            uiCanvas.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            uiCanvas.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
        }
    }

    #region LevelComplete_Fail_Dialogue
    public void Next()
    {
        if (buttonClickSound)
        {
            buttonClickSound.Play();
        }
        // This moves to the next stage by adding one to the stored level index before reloading
        // the same scene; the last level stays the last.
        PlayerPrefs.SetInt("LevelSelected", Mathf.Min(PlayerPrefs.GetInt("LevelSelected") + 1, GameManager.instance.levels.Length - 1));
        SceneManager.LoadScene("GamePlay");

    }  
    public void Restart_Level_Fail()
    {
        if (buttonClickSound)
        {
            buttonClickSound.Play();
        }
        if (loading)
        {
            loading.SetActive(true);
        }
        // Unlike Next, a restart after failing writes 0 and so returns to the first stage.
        PlayerPrefs.SetInt("LevelSelected", 0);
        SceneManager.LoadScene("GamePlay");
    }
    public void MainMenu()
    {
        if (buttonClickSound)
        {
            buttonClickSound.Play();
        }
        if (loading)
        {
            loading.SetActive(true);
        }
        // Whatever carries the Menu tag is destroyed before the main menu loads. VehicleManager's
        // Next_Level and BackButton do the same.
        Destroy(GameObject.FindGameObjectWithTag("Menu"));
        SceneManager.LoadScene("MainMenu");
    }
    #endregion

    #region PauseDialogue
    public void Resume()
    {
        if (buttonClickSound)
        {
            buttonClickSound.Play();
        }
        Time.timeScale = 1;
        pauseDialogue.SetActive(false);
    }
    public void Pause()
    {
        if (buttonClickSound)
        {
            buttonClickSound.Play();
        }
        // A scale of 0 freezes physics and scaled timers while the dialogue is open. Resume sets
        // it back to 1.
        Time.timeScale = 0;
        GVAdsManager.instance.showChartboostInterstitial(GVAdsManager.GVCBLocation.Pause);
        pauseDialogue.SetActive(true);
    }

    #endregion

    /// <summary>
    /// Must be started as a coroutine after combatText is shown. WaitForSeconds counts scaled time,
    /// so it stalls while the game is paused.
    /// </summary>
    public IEnumerator DisableCombatText()
    {
        yield return new WaitForSeconds(.3f);
        combatText.gameObject.SetActive(false);
    }


    public void LevelComplete()
    {
        GVAdsManager.instance.ShowInterstitial();
        GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.LevelComplete, GameManager.instance.selectedLevelNumber);
        // Marks the following level as unlocked: with selectedLevelNumber 2 this writes
        // UnlockLevel3 = 1.
        PlayerPrefs.SetInt("UnlockLevel" + (GameManager.instance.selectedLevelNumber + 1), 1);
        levelCompleteDialogue.SetActive(true);
        pauseBTN.SetActive(true);
        // finishCash and levelEneimes are indexed by the selected level, so each needs an entry
        // for every level.
        PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") + GameManager.instance.finishCash[GameManager.instance.selectedLevelNumber]);
        playerCash_Text.text = PlayerPrefs.GetInt("PlayerCash").ToString();
        totalMedalCollected_Text.text = GameManager.instance.totalMedalsCollected.ToString();
        totalEnemiesBeated_Text.text = GameManager.instance.levelEneimes[GameManager.instance.selectedLevelNumber].ToString();
    }

    #region RunTime Death handle
    /// <summary>
    /// The once flag opens the countdown dialogue a single time. After that, countDownTime drops
    /// every frame unless isContinueButtonPressed freezes it.
    /// </summary>
    void Update()
    {
        //Check if Player is Dead??
        if (isPlayerDead)
        {
            if (!once)
            {
                countDownDialogue.SetActive(true);
                once = true;
            }
            if (!isContinueButtonPressed)
            {
                countDownTime -= Time.deltaTime;
                // The cast truncates, so 9.98 shows as 9. The fail dialogue therefore appears as
                // soon as less than one second remains.
                countDownText.text = ((int)countDownTime).ToString();
                //When Countdown Finishes...
                if ((int)countDownTime <= 0)
                {
                    //Disable countdown Dialogue
                    countDownDialogue.SetActive(false);
                    //Enable Level Fail Dialogue
                    levelfailDialogue.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Spends one credit and reloads GamePlay with LevelSelected unchanged. With no credits it
    /// opens the buy dialogue instead. Either way the countdown freezes until NoCredits,
    /// OnPurchaseFail_Credits or ContinueAfterReward clears the flag.
    /// </summary>
    public void ContinueWithCredits()
    {
        if (PlayerPrefs.GetInt("Credits") > 0)
        {
            PlayerPrefs.SetInt("Credits", PlayerPrefs.GetInt("Credits") - 1);
            loading.SetActive(true);
            SceneManager.LoadScene("GamePlay");
        }
        else
        {
            buyCreditsDialogue.SetActive(true);
        }
        isContinueButtonPressed = true;
    }
    #endregion

    #region Credits_IAP
    public void OnPurchaseSuccessful_Credits()
    {
        // A successful purchase adds 4 credits, so a balance of 0 becomes 4.
        PlayerPrefs.SetInt("Credits", PlayerPrefs.GetInt("Credits") + 4);
        creditsText.text = PlayerPrefs.GetInt("Credits").ToString();
        countDownDialogue.SetActive(false);
        buyCreditsDialogue.SetActive(false);
        rewardedDialogue.SetActive(true);
        // The countdown stands still until ContinueAfterReward restarts it.
        isContinueButtonPressed = true;
        // Invoke counts scaled time, so this 3 second wait does not advance while timeScale is 0.
        Invoke("ContinueAfterReward", 3);
    }
    public void OnPurchaseFail_Credits()
    {
        isContinueButtonPressed = false;
        Time.timeScale = 1;
    }
    void ContinueAfterReward()
    {
        rewardedDialogue.SetActive(false);
        // The resumed countdown always gets 15 seconds, whatever countDownTime was set to in the
        // Inspector.
        countDownTime = 15;
        countDownDialogue.SetActive(true);
        isContinueButtonPressed = false;
    }
    public void NoCredits()
    {
        isContinueButtonPressed = false;
    }
    #endregion
}
