/*
 * Runs the main menu. On start it registers the singleton, makes sure a credit is stored, removes
 * an object tagged UI, and starts the menu music, keeping it across scene loads. It also asks the
 * ad manager to preload an interstitial and a rewarded video. Buttons lead to vehicle selection,
 * the training scene or the training room, with a loading screen shown before each delayed load.
 * Cash from the one-time gift and from rewarded videos is saved to PlayerCash first, and
 * Disbale_Awarded_Dialogue then starts the same count-up that LevelManager uses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{

    public AudioSource coin_Adding_Sound;

    public Button freeCashBTN;
    public Sprite OnBTN;
    public Sprite OffBTN;
    public Button musicBTN;
    public Button soundBTN;

    public string moreAppsLink;
    public string rateUsLink;
    public string privayLink;

    public GameObject loading;
    public GameObject settingDialogue;
    public GameObject rewrdedDialogue;
    public GameObject awardedDialogue;
    public GameObject rateUsDialogue;
    public GameObject watch_Video_Confirmation_Simple;
    public GameObject unlock_All_Game_BTN;

    public AudioMixer audioMixer;
    public AudioSource button_Click;
    public AudioSource menu_Music;

    public Text rewardedCashText;
    public Text playerCashText;
    public Text creditsText;

    /// <summary>
    /// Tier set by Set_Rewarded_Video_Num before Show_More_Rewarded_Video; it chooses both the
    /// AniVideo counter key and the payout.
    /// </summary>
    int rewarded_Video_Num;

    public int nextSceneTime;

    AsyncOperation aSync;

    public static MenuManager instance;

    int cash;
    int temp_Cash, add_Cash;
    /// <summary>
    /// Built once in Start from nextSceneTime and reused by every delayed scene load.
    /// </summary>
    WaitForSeconds wfs;


    void Singleton()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }

        else
        {
            instance = this;
        }

    }

    // Use this for initialization
    void Start()
    {
        Singleton();

        // A stored count of 0, as on a fresh install, becomes 1.
        if (PlayerPrefs.GetInt("Credits") <= 0)
        {
            PlayerPrefs.SetInt("Credits", PlayerPrefs.GetInt("Credits") + 1);
        }

        creditsText.text = PlayerPrefs.GetInt("Credits").ToString();

        // The first active object tagged UI, if there is one, is destroyed.
        if (GameObject.FindGameObjectWithTag("UI"))
        {
            Destroy(GameObject.FindGameObjectWithTag("UI"));
        }

        // The scaled waits in wfs and Cash_Animation would never finish at time scale 0.
        Time.timeScale = 1;
        menu_Music.Play();
        wfs = new WaitForSeconds(nextSceneTime);
        // Keeps the music's GameObject alive across scene loads.
        DontDestroyOnLoad(menu_Music);
        playerCashText.text = PlayerPrefs.GetInt("PlayerCash").ToString();


        // The free gift is one-time, so once OneTime is 1 its button stays disabled on later
        // visits.
        if (PlayerPrefs.GetInt("OneTime") == 1)
        {
            freeCashBTN.interactable = false;
        }

        GVAdsManager.instance.RequestInterstitial();
        GVAdsManager.instance.RequestRewardedVideo();

    }

    public void OpenPrivayLink()
    {
        Application.OpenURL(privayLink);
    }

    public void TrainingRoom()
    {
        button_Click.Play();
        SceneManager.LoadScene("04_TrainingRoom");
    }

    public void Next_Scene()
    {
        GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.PlayBtn);
        GVAdsManager.instance.showChartboostInterstitial(GVAdsManager.GVCBLocation.PlayBtn);
        button_Click.Play();
        // The Level key records whether the run is training; the play path goes through
        // VehicleSelection, while Training_Scene loads GamePlay directly.
        PlayerPrefs.SetString("Level", "No Training");
        StartCoroutine(Wait_For_Next_Scene("VehicleSelection"));
    }

    public void Training_Scene()
    {
        button_Click.Play();
        PlayerPrefs.SetString("Level", "Training");
        StartCoroutine(Wait_For_Next_Scene("GamePlay"));
    }

    public void More_Apps()
    {
        button_Click.Play();
        Application.OpenURL(moreAppsLink);
    }

    public void RateUsDialogue()
    {
        button_Click.Play();
        rateUsDialogue.SetActive(true);
    }

    public void RateUs_Yes()
    {
        button_Click.Play();
        GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.RateUsYes);

        // The link opens only when one is set, and the dialogue stays open either way.
        if (rateUsLink != string.Empty)
        {
            Application.OpenURL(rateUsLink);
        }
    }

    public void RateUs_No()
    {
        button_Click.Play();
        GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.RateUsNo);
        rateUsDialogue.SetActive(false);
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void Settings()
    {
        button_Click.Play();
        GVAdsManager.instance.ShowInterstitial();
        settingDialogue.SetActive(true);
    }

    public void Disable_GameObject(GameObject gb)
    {
        gb.SetActive(false);
    }

    public void Enable_GameObject(GameObject gb)
    {
        button_Click.Play();
        gb.SetActive(true);

        // Opening the dialogue tagged ExitDialogue also shows an interstitial.
        if (gb.tag == "ExitDialogue")
        {
            GVAdsManager.instance.ShowInterstitial();
        }
    }

    public void OpenRewared_Dialogue()
    {
        rewrdedDialogue.SetActive(true);
    }

    IEnumerator Wait_For_Next_Scene(string sceneName)
    {
        // The loading screen appears at once, and the scene loads only after nextSceneTime
        // seconds.
        loading.SetActive(true);
        yield return wfs;
        SceneManager.LoadScene(sceneName);
    }

    public void Sound_Fx_On_Off()
    {
        float vFX_Var = 0.0f;
        audioMixer.GetFloat("vFX", out vFX_Var);

        // The mixer value is truncated to an int and toggled between exactly 2 and -88; any other
        // value leaves both the mixer and the sprite unchanged.
        if ((int)vFX_Var == 2)
        {
            audioMixer.SetFloat("vFX", -88);
            soundBTN.GetComponent<Image>().sprite = OffBTN;
        }

        else if ((int)vFX_Var == -88)
        {
            audioMixer.SetFloat("vFX", 2);
            soundBTN.GetComponent<Image>().sprite = OnBTN;
        }
    }

    //  Sound of Music
    public void Music_Fx_Off()
    {
        float vFX_Var = 0.0f;
        audioMixer.GetFloat("vM", out vFX_Var);

        // The same toggle for vM, but here the on value is -2.
        if ((int)vFX_Var == -2)
        {
            audioMixer.SetFloat("vM", -88);
            musicBTN.GetComponent<Image>().sprite = OffBTN;
        }

        else if ((int)vFX_Var == -88)
        {
            audioMixer.SetFloat("vM", -2);
            musicBTN.GetComponent<Image>().sprite = OnBTN;
        }
    }


    //  Open Rewarded Video Dialogue
    public void Open_More_Rewarded_Dialogue()
    {
        cashBundlesManager.showCashBundle();
        button_Click.Play();
    }

    //  Free Cash From RewardedVideo
    public void FreeCash()
    {
        // Pays 500 without showing any video while OneTime is 0, then sets it to 1. The check
        // below disables the button in the same call.
        if (PlayerPrefs.GetInt("OneTime") == 0)
        {
            PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") + 500);
            rewardedCashText.text = 500.ToString() + " Cash";


            playerCashText.text = PlayerPrefs.GetInt("PlayerCash").ToString();
            rewrdedDialogue.SetActive(false);
            awardedDialogue.SetActive(true);
            Invoke("Disbale_Awarded_Dialogue", 3.0f);
            PlayerPrefs.SetInt("OneTime", 1);


        }

        if (PlayerPrefs.GetInt("OneTime") == 1)
        {
            freeCashBTN.interactable = false;
        }
    }

    public void Show_One_Rewarded_Video()
    {
        button_Click.Play();
        GVAdsManager.instance.ShowRewardedVideo(delegate (string network, string callback)
        {

            // Only the complete result pays; the count-up starts when the dialogue hides 2.5
            // seconds later.
            if (network.Equals("incentivized_result_complete"))
            {
                PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") + 100);
                awardedDialogue.SetActive(true);
                rewardedCashText.text = 100.ToString() + " Cash";
                watch_Video_Confirmation_Simple.SetActive(false);

                Invoke("Disbale_Awarded_Dialogue", 2.5f);

            }

            else if (network.Equals("incentivized_reult_incomplete"))
            {
            }
        });
    }

    public void Set_Rewarded_Video_Num(int num)
    {
        rewarded_Video_Num = num;
    }

    public void Show_More_Rewarded_Video()
    {
        GVAdsManager.instance.ShowRewardedVideo(delegate (string network, string callback)
        {

            if (network.Equals("incentivized_result_complete"))
            {
                // Each completed video adds one to the current tier's counter. A tier pays only
                // when its counter reaches its target, and the counter then resets to 0. Tier 1
                // pays 500 after 2 videos, tier 2 pays 1000 after 4, and tier 3 pays 5000 after 6.
                // With tier 2 at 3, one more video makes 4, pays 1000 and clears the counter.
                PlayerPrefs.SetInt("AniVideo" + rewarded_Video_Num, PlayerPrefs.GetInt("AniVideo" + rewarded_Video_Num) + 1);

                // A tier other than 1, 2 or 3 only increments its counter.
                switch (rewarded_Video_Num)
                {
                    case 1:
                        if (PlayerPrefs.GetInt("AniVideo" + rewarded_Video_Num) == 2)
                        {
                            PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") + 500);
                            rewardedCashText.text = 500.ToString() + " Cash";
                            awardedDialogue.SetActive(true);
                            rewrdedDialogue.SetActive(false);
                            Invoke("Disbale_Awarded_Dialogue", 3.0f);
                            // The label jumps to the new balance here, and the count-up three
                            // seconds later redraws it.
                            playerCashText.text = PlayerPrefs.GetInt("PlayerCash").ToString();
                            PlayerPrefs.SetInt("AniVideo" + rewarded_Video_Num, 0);
                        }
                        break;
                    case 2:
                        if (PlayerPrefs.GetInt("AniVideo" + rewarded_Video_Num) == 4)
                        {
                            PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") + 1000);
                            rewardedCashText.text = 1000.ToString() + " Cash";
                            awardedDialogue.SetActive(true);
                            rewrdedDialogue.SetActive(false);
                            Invoke("Disbale_Awarded_Dialogue", 3.0f);
                            playerCashText.text = PlayerPrefs.GetInt("PlayerCash").ToString();
                            PlayerPrefs.SetInt("AniVideo" + rewarded_Video_Num, 0);
                        }
                        break;
                    case 3:
                        if (PlayerPrefs.GetInt("AniVideo" + rewarded_Video_Num) == 6)
                        {
                            PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") + 5000);
                            awardedDialogue.SetActive(true);
                            Invoke("Disbale_Awarded_Dialogue", 3.0f);
                            rewrdedDialogue.SetActive(false);
                            rewardedCashText.text = 5000.ToString() + " Cash";
                            playerCashText.text = PlayerPrefs.GetInt("PlayerCash").ToString();
                            PlayerPrefs.SetInt("AniVideo" + rewarded_Video_Num, 0);
                        }
                        break;
                }
            }

            else if (network.Equals("incentivized_reult_incomplete"))
            {
            }
        });
    }

    void Disbale_Awarded_Dialogue()
    {
        awardedDialogue.SetActive(false);
        // Animates over the last 100 of the stored balance; with 5600 stored, the label runs from
        // 5500 to 5600.
        Update_Cash(100);
    }

    public void Unlock_All_Games()
    {
        cashBundlesManager.instance.Main_Menu_Game_Purchased();
    }

    public void Update_Cash(int addCash)
    {
        Time.timeScale = 1;
        cash = PlayerPrefs.GetInt("PlayerCash");
        temp_Cash = addCash;
        // Restarting by name stops any count-up in progress, so only one writes the label.
        StopCoroutine("Cash_Animation");
        StartCoroutine("Cash_Animation");
    }

    IEnumerator Cash_Animation()
    {

        Time.timeScale = 1;
        yield return new WaitForSeconds(0.12f);
        Time.timeScale = 1;
        // Counts from the balance minus the added amount up to the balance, stepping by 5 about
        // once per frame.
        add_Cash = Mathf.Abs(cash - temp_Cash);
        Debug.Log("Add Cash: " + add_Cash);

        while (add_Cash != temp_Cash + Mathf.Abs(cash - temp_Cash))
        {
            Time.timeScale = 1;
            yield return new WaitForSeconds(0.00025f);
            if (coin_Adding_Sound)
            {
                coin_Adding_Sound.Play();
            }
            add_Cash += 5;
            Time.timeScale = 1;
            playerCashText.text = add_Cash.ToString();
        }

        if (coin_Adding_Sound)
        {
            coin_Adding_Sound.Stop();
        }

        // Clears any global audio pause once the counting is done.
        if (AudioListener.pause)
        {
            AudioListener.pause = false;
        }
    }

    public void Watch_One_Video()
    {

    }

}
