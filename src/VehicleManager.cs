/*
 * Runs the vehicle selection screen. players, playersSpecification and playersPrice are parallel
 * arrays, and currentPlayerIndex picks the one vehicle shown. Ownership lives in PlayerPrefs as
 * UnlockPlayer plus the index, and money as PlayerCash. Buying spends that cash; rewarded videos,
 * the one-time free cash and in-app purchases add cash or unlock vehicles. Next_Level hands the
 * chosen index to the GamePlay scene. Dialogues and playerCamera are toggled in opposition:
 * opening a dialogue hides the camera and closing it restores it.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VehicleManager : MonoBehaviour
{
    public static VehicleManager instance;

    public GameObject playerCamera;
    public GameObject[] players;
    public GameObject[] playersSpecification;
    public int[] playersPrice;
    public int currentPlayerIndex;
    public GameObject insufficientCash;
    public GameObject rightBTN;
    public GameObject leftBTN;
    public GameObject buyBTN;
    public GameObject loading;
    public GameObject awardedDialogue;
    public GameObject watch_Confirmation_Simple;
    public GameObject inSufficient_Cash_Dialogue;
    public GameObject unlock_All_Vehicles_BTN;

    public Text playerCash;
    public Text playerPrice;
    public Text rewardedCash;
    public Button freeCashBTN;

    public AudioSource button_Click;
    public AudioSource coin_Adding_Sound;
    private GameObject menuMusic;
    private int rewarded_Video_Num;


    private int cash;
    private int temp_Cash;
    private int add_Cash;

    /// <summary>
    /// A second copy destroys its own GameObject. Otherwise this object becomes the shared instance
    /// that cashBundlesManager uses to refresh playerCash and run the cash animation.
    /// </summary>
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

    void Start()
    {
        Singleton();

        Initialize_Players();

        // FreeCash writes OneTime, so once the free cash is claimed its button stays disabled in
        // later sessions.
        if (PlayerPrefs.GetInt("OneTime") == 1)
        {
            freeCashBTN.interactable = false;
        }

        // A stored Unlocked_My_Game value of 1 hides the unlock-all button on entry.
        if (PlayerPrefs.GetInt("Unlocked_My_Game") == 1)
        {
            unlock_All_Vehicles_BTN.SetActive(false);
        }
    }

    #region Character Selection
    ///<summary>
    ///Go right and select next character
    /// </summary>
    public void Right()
    {
        button_Click.Play();
        // The guard keeps the index in range. With three vehicles, a press at index 1 moves to
        // index 2, and the check below then hides rightBTN because 2 equals Length - 1.
        if (currentPlayerIndex < players.Length - 1)
        {
            players[currentPlayerIndex].SetActive(false);
            playersSpecification[currentPlayerIndex].SetActive(false);
            currentPlayerIndex += 1;
            playerPrice.text = playersPrice[currentPlayerIndex].ToString();
            players[currentPlayerIndex].SetActive(true);
            playersSpecification[currentPlayerIndex].SetActive(true);
            leftBTN.SetActive(true);
        }

        if (currentPlayerIndex == players.Length - 1)
        {
            rightBTN.SetActive(false);

        }
        // Refreshes the buy button after every press so it matches the unlock flag of the vehicle
        // now shown.
        Check_Character_Unlock();
    }

    /// <summary>
    /// Go left and select previous vehicle... 
    /// </summary>
    public void Left()
    {
        button_Click.Play();
        // Mirrors Right: stepping from 1 to 0 reveals rightBTN, and the check below then hides
        // leftBTN.
        if (currentPlayerIndex != 0)
        {
            players[currentPlayerIndex].SetActive(false);
            playersSpecification[currentPlayerIndex].SetActive(false);
            currentPlayerIndex -= 1;
            playerPrice.text = playersPrice[currentPlayerIndex].ToString();
            players[currentPlayerIndex].SetActive(true);
            playersSpecification[currentPlayerIndex].SetActive(true);
            rightBTN.SetActive(true);
        }
        if (currentPlayerIndex == 0)
        {
            leftBTN.SetActive(false);
        }
        Check_Character_Unlock();
    }

    /// <summary>
    /// Pass selected vehicle index to the need Game Scene.
    /// </summary>
    public void Next_Level()
    {
        button_Click.Play();
        // Only a vehicle whose flag is 1 can be taken into play. A flag of 0 opens the
        // insufficient-cash dialogue, and any other value does nothing.
        if (PlayerPrefs.GetInt("UnlockPlayer" + currentPlayerIndex) == 1)
        {
            PlayerPrefs.SetInt("SelectedPlayer", currentPlayerIndex);
            GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.PlayerSelect, currentPlayerIndex + 1);
            loading.SetActive(true);
            // LoadScene finishes on the next frame, so the lines below still run in this scene.
            // Writing LevelSelected as 0 starts every new run at the first stage.
            SceneManager.LoadScene("GamePlay");
            PlayerPrefs.SetInt("LevelSelected", 0);
            playerCamera.SetActive(false);

            // Show intersitial
            GVAdsManager.instance.ShowInterstitial();

            if (!menuMusic)
            {
                menuMusic = GameObject.FindGameObjectWithTag("Menu");
            }
            Destroy(menuMusic);
        }
        else if (PlayerPrefs.GetInt("UnlockPlayer" + currentPlayerIndex) == 0)
        {
            insufficientCash.SetActive(true);
            playerCamera.SetActive(false);
        }
    }

    /// <summary>
    /// Hides every vehicle and specification panel, then shows index 0. Both arrays must therefore
    /// be non-empty, and playersSpecification must be at least as long as players.
    /// </summary>
    private void Initialize_Players()
    {
        //Enable Palyers...
        for (var i = 0; i < players.Length; i++)
        {
            players[i].SetActive(false);
            playersSpecification[i].SetActive(false);
        }
        players[0].SetActive(true);
        playersSpecification[0].SetActive(true);
        // The starting index is written as unlocked, so at least one vehicle can be played without
        // buying.
        PlayerPrefs.SetInt("UnlockPlayer" + currentPlayerIndex, 1);
        playerPrice.text = playersPrice[currentPlayerIndex].ToString();
        playerCash.text = PlayerPrefs.GetInt("PlayerCash").ToString();
        Check_Character_Unlock();
    }
    #endregion
    //Buy Character
    public void Buy_Character()
    {
        button_Click.Play();
        // Pressing buy on an owned vehicle does nothing. Example: with 1200 cash and a price of
        // 1000, the vehicle unlocks and 200 remains.
        if (PlayerPrefs.GetInt("UnlockPlayer" + currentPlayerIndex) == 0)
        {
            if (PlayerPrefs.GetInt("PlayerCash") >= playersPrice[currentPlayerIndex])
            {
                PlayerPrefs.SetInt("UnlockPlayer" + currentPlayerIndex, 1);
                GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.PlayerPurchased, currentPlayerIndex + 1);
                int newCash = PlayerPrefs.GetInt("PlayerCash") - playersPrice[currentPlayerIndex];
                PlayerPrefs.SetInt("PlayerCash", newCash);
                playerCash.text = PlayerPrefs.GetInt("PlayerCash").ToString();
                Check_Character_Unlock();
            }
            else if (PlayerPrefs.GetInt("PlayerCash") < playersPrice[currentPlayerIndex])
            {
                insufficientCash.SetActive(true);
                playerCamera.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Flag values other than 0 and 1 leave the buy button as it was.
    /// </summary>
    private void Check_Character_Unlock()
    {
        if (PlayerPrefs.GetInt("UnlockPlayer" + currentPlayerIndex) == 0)
        {
            buyBTN.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("UnlockPlayer" + currentPlayerIndex) == 1)
        {
            buyBTN.SetActive(false);
        }
    }

    /// <summary>
    /// Go back
    /// </summary>
    public void BackButton()
    {
        button_Click.Play();
        loading.SetActive(true);
        Destroy(GameObject.FindGameObjectWithTag("Menu"));
        SceneManager.LoadScene("MainMenu");
    }

    #region Watch Video dialogues
    /// <summary>
    /// Closing a dialogue brings playerCamera back; Enable_GameObject does the opposite.
    /// </summary>
    public void Disable_GameObject(GameObject gb)
    {
        gb.SetActive(false);
        playerCamera.SetActive(true);
    }
    public void Enable_GameObject(GameObject gb)
    {
        button_Click.Play();
        gb.SetActive(true);
        playerCamera.SetActive(false);
    }

    public void Show_One_Rewarded_Video()
    {
        button_Click.Play();
        // The callback checks its first argument against the completion string. Only a completed
        // view pays 100, which is added to PlayerCash before Update_Cash animates the label.
        GVAdsManager.instance.ShowRewardedVideo(delegate (string network, string callback)
        {
            if (network.Equals("incentivized_result_complete"))
            {
                PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") + 100);
                awardedDialogue.SetActive(true);
                rewardedCash.text = "100 Cash";
                watch_Confirmation_Simple.SetActive(false);
                Update_Cash(100);
                inSufficient_Cash_Dialogue.SetActive(false);
                Invoke("Disbale_Awarded_Dialogue", 2.5f);
            }
            else if (network.Equals("incentivized_reult_incomplete"))
            {
            }
        });
    }

    /// <summary>
    /// Set from a button before Show_More_Rewarded_Video is called. It picks the AniVideo counter
    /// and reward tier that a completed view counts toward.
    /// </summary>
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
                // Each tier keeps its own stored view count. Tier 1 pays 500 on the 2nd view, tier
                // 2 pays 1000 on the 4th and tier 3 pays 5000 on the 6th. The count then returns
                // to 0 so the cycle repeats. Any other number only raises its counter.
                PlayerPrefs.SetInt("AniVideo" + rewarded_Video_Num, PlayerPrefs.GetInt("AniVideo" + rewarded_Video_Num) + 1);
                switch (rewarded_Video_Num)
                {
                    case 1:
                        if (PlayerPrefs.GetInt("AniVideo" + rewarded_Video_Num) == 2)
                        {
                            PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") + 500);
                            rewardedCash.text = 500.ToString() + " Cash";
                            awardedDialogue.SetActive(true);
                            Invoke("Disbale_Awarded_Dialogue", 3f);
                            playerCash.text = PlayerPrefs.GetInt("PlayerCash").ToString();
                            PlayerPrefs.SetInt("AniVideo" + rewarded_Video_Num, 0);
                        }
                        break;
                    case 2:
                        if (PlayerPrefs.GetInt("AniVideo" + rewarded_Video_Num) == 4)
                        {
                            PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") + 1000);
                            rewardedCash.text = 1000.ToString() + " Cash";
                            awardedDialogue.SetActive(true);
                            Invoke("Disbale_Awarded_Dialogue", 3f);
                            playerCash.text = PlayerPrefs.GetInt("PlayerCash").ToString();
                            PlayerPrefs.SetInt("AniVideo" + rewarded_Video_Num, 0);
                        }
                        break;
                    case 3:
                        if (PlayerPrefs.GetInt("AniVideo" + rewarded_Video_Num) == 6)
                        {
                            PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") + 5000);
                            awardedDialogue.SetActive(true);
                            Invoke("Disbale_Awarded_Dialogue", 3f);
                            rewardedCash.text = 5000.ToString() + " Cash";
                            playerCash.text = PlayerPrefs.GetInt("PlayerCash").ToString();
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
    //to disable the rewarded dialogue after some time
    public void Disbale_Awarded_Dialogue()
    {
        awardedDialogue.SetActive(false);
        playerCamera.SetActive(true);
    }
    /// <summary>
    /// Pays 500 a single time. Storing OneTime as 1 records the claim, and both this method and
    /// Start then disable the button.
    /// </summary>
    public void FreeCash()
    {
        if (PlayerPrefs.GetInt("OneTime") == 0)
        {
            PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") + 500);
            rewardedCash.text = 500.ToString() + " Cash";
            playerCash.text = PlayerPrefs.GetInt("PlayerCash").ToString();
            awardedDialogue.SetActive(true);
            Invoke("Disbale_Awarded_Dialogue", 3f);
            PlayerPrefs.SetInt("OneTime", 1);

        }
        if (PlayerPrefs.GetInt("OneTime") == 1)
        {
            freeCashBTN.interactable = false;
        }
    }
    #endregion

    #region Cash Bundles
    // open cash bundles from here!!!
    public void Open_Cash_Bundle()
    {
        // A static call that does nothing unless a cashBundlesManager instance exists.
        cashBundlesManager.showCashBundle();
    }

    #endregion

    #region UnlockAllGames
    /// <summary>
    /// Call this function on Unlock all games!!!
    /// </summary>
    public void Unlock_All_Games()
    {
        cashBundlesManager.instance.Main_Menu_Game_Purchased();
    }

    /// <summary>
    /// Call this function to Buy any vehicle directly from cash bundles...
    /// </summary>
    /// <param name="v"></param>
    public void Buy_Vehicle_With_INAP(int v)
    {
        // Whatever v is, this path ends by unlocking every vehicle through
        // UnLocked_All_Vehicles_INAP.
        cashBundlesManager.instance.inApp_GameContent_Script.ButtonCashIAP(v);
        cashBundlesManager.instance.inApp_GameContent_Script.Vehicle_Level_Reward_ofIAP(v);
        UnLocked_All_Vehicles_INAP();
    }

    public void UnLocked_All_Vehicles_INAP()
    {
        //Unlock Vehicles...
        for (var i = 0; i < players.Length; i++)
        {
            // Writes a flag for each vehicle index, then refreshes the buy button for the one on
            // screen.
            PlayerPrefs.SetInt("UnlockPlayer" + i, 1);
        }
        Check_Character_Unlock();
        unlock_All_Vehicles_BTN.SetActive(false);
    }
    public void On_Purchase_Fail()
    {
        cashBundlesManager.instance.inApp_GameContent_Script.blackOut.SetActive(false);   
    }
    #endregion

    /// <summary>
    /// Expects PlayerCash to already include addCash. Stopping and restarting the coroutine by name
    /// makes a second reward during an animation begin afresh.
    /// </summary>
    public void Update_Cash(int addCash)
    {
        Time.timeScale = 1;
        cash = PlayerPrefs.GetInt("PlayerCash");
        temp_Cash = addCash;

        StopCoroutine("Cash_Animation");
        StartCoroutine("Cash_Animation");
    }

    private System.Collections.IEnumerator Cash_Animation()
    {
        Time.timeScale = 1;
        yield return new WaitForSeconds(2.70f);
        Time.timeScale = 1;

        // Worked trace: an old balance of 250 plus a reward of 100 gives cash 350 and temp_Cash
        // 100. add_Cash starts at 250 and the loop targets 100 + 250 = 350, rising 5 per step, so
        // it takes twenty steps.
        add_Cash = Mathf.Abs(cash - temp_Cash);
        Debug.Log("Add Cash: " + add_Cash);

        while (add_Cash != (temp_Cash + Mathf.Abs(cash - temp_Cash)))
        {
            Time.timeScale = 1;
            // A wait this short yields about one frame, so the label rises by 5 roughly once per
            // frame.
            yield return new WaitForSeconds(0.00025f);
            if (coin_Adding_Sound)
            {
                coin_Adding_Sound.Play();
            }
            add_Cash += 5;
            Time.timeScale = 1;
            playerCash.text = add_Cash.ToString();
        }
        if (coin_Adding_Sound)
        {
            coin_Adding_Sound.Stop();
        }

        // Global audio is unpaused once the count finishes.
        if (AudioListener.pause)
        {
            AudioListener.pause = false;
        }
    }
}
