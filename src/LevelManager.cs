/*
 * Runs the level selection screen. It pages through groups of level buttons and shows which levels
 * are unlocked, using the PlayerPrefs keys UnlockLevel0, UnlockLevel1 and so on. The chosen index
 * is stored under LevelSelected, which GameManager reads when GamePlay starts. Levels can also be
 * opened by a completed rewarded video or by the in-app handlers. Any cash reward is saved first,
 * and then Update_Cash counts the label up to the stored balance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{

    /// <summary>
    /// Set by Singleton; a later duplicate destroys its own GameObject rather than replacing this
    /// one.
    /// </summary>
    public static LevelManager instance;
    public GameObject[] levelGroups;
    public GameObject rightArrow;
    public GameObject leftArrow;
    public GameObject[] levelBTN;
    public GameObject[] selectionOutLine;
    public GameObject loading;
    public GameObject confirmation_Watch_Video_Dialogue;
    public GameObject awarded_Dialogue;

    [Header("New UI Items")]
    public GameObject unlock_One_Level_BTN;
    public GameObject unlock_All_Level_BTN;
    public GameObject next_Button;

    public AudioSource button_Click;

    GameObject menuMusic;

    /// <summary>
    /// Index of the visible level group; Right and Left keep it between 0 and levelGroups.Length -
    /// 1.
    /// </summary>
    int index;

    [Header("New Stuff")]
    public GameObject awardedDialogue;
    public GameObject watch_Video_Confirmation_Simple;
    public AudioSource coin_Adding_Sound;
    public Text playerCashText;
    /// <summary>
    /// cash is the stored balance when a count-up starts, temp_Cash is the amount being added, and
    /// add_Cash is the number currently shown.
    /// </summary>
    int cash;
    int temp_Cash, add_Cash;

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
        Initialize_Levels();

        // Once the whole game is marked unlocked, both unlock offers are hidden.
        if (PlayerPrefs.GetInt("Unlocked_My_Game") == 1)
        {
            unlock_One_Level_BTN.SetActive(false);
            unlock_All_Level_BTN.SetActive(false);
        }

        next_Button.SetActive(false);

        playerCashText.text = PlayerPrefs.GetInt("PlayerCash").ToString();
    }

    public void Right()
    {
        button_Click.Play();
        // At the last group, a press only plays the click.
        if (index < levelGroups.Length - 1)
        {
            levelGroups[index].SetActive(false);
            index++;
            levelGroups[index].SetActive(true);
        }
    }

    public void Left()
    {
        button_Click.Play();
        if (index > 0)
        {
            levelGroups[index].SetActive(false);
            index--;
            levelGroups[index].SetActive(true);
        }
    }

    void Initialize_Levels()
    {
        // Written on every visit, so level 0 is always playable.
        PlayerPrefs.SetInt("UnlockLevel0", 1);
        for (int i = 0; i < levelBTN.Length; i++)
        {
            // A key that was never set reads as 0, so its button is made non-interactable and
            // child 0 is shown.
            if (PlayerPrefs.GetInt("UnlockLevel" + i) == 1)
            {
                levelBTN[i].transform.GetChild(0).gameObject.SetActive(false);
                selectionOutLine[0].SetActive(true);
            }

            else
            {
                levelBTN[i].GetComponent<Button>().interactable = false;
                levelBTN[i].transform.GetChild(0).gameObject.SetActive(true);
            }
        }

        if (!menuMusic)
        {
            menuMusic = GameObject.FindGameObjectWithTag("Menu");
        }

        // Runs last, so every outline, including the one turned on in the loop, is off until a
        // level is picked.
        Selection_Outline_Disable();
    }

    void Unlock_Level(int levelNum)
    {
        // Index 15 or higher is ignored. For example, LevelSelected 14 in
        // Unlock_Level_Rewarded_Video gives 15 and unlocks nothing.
        if (levelNum < 15)
        {
            PlayerPrefs.SetInt("UnlockLevel" + levelNum, 1);

            Debug.Log("Unlocking Level: " + levelNum);
            levelBTN[levelNum].GetComponent<Button>().interactable = true;
            levelBTN[levelNum].transform.GetChild(0).gameObject.SetActive(false);
        }

    }

    public void Level_Selected(int levelNum)
    {
        button_Click.Play();
        // Only a stored value of 1 is accepted; any other value leaves the selection and the next
        // button as they were.
        if (PlayerPrefs.GetInt("UnlockLevel" + levelNum) == 1)
        {
            PlayerPrefs.SetInt("LevelSelected", levelNum);

            Selection_Outline_Disable();

            selectionOutLine[levelNum].SetActive(true);

            next_Button.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("UnlockLevel" + levelNum) == 0)
        {
            Debug.Log("Please finish previous levels!!!");
        }

    }

    public void Next_Scene()
    {
        loading.SetActive(true);
        button_Click.Play();
        if (!menuMusic)
        {
            menuMusic = GameObject.FindGameObjectWithTag("Menu");
        }
        // Removes the object tagged Menu before GamePlay loads, so it does not carry into that
        // scene.
        Destroy(menuMusic);
        SceneManager.LoadScene("GamePlay");
    }


    void Selection_Outline_Disable()
    {
        for (int s = 0; s < selectionOutLine.Length; s++)
        {
            selectionOutLine[s].SetActive(false);
        }
    }

    public void BackButton()
    {
        button_Click.Play();
        loading.SetActive(true);
        SceneManager.LoadScene("VehicleSelection");
    }

    public void Disable_GameObject(GameObject gb)
    {
        gb.SetActive(false);
    }

    public void Enable_GameObject(GameObject gb)
    {
        button_Click.Play();
        gb.SetActive(true);
    }

    public void Unlock_Level_Rewarded_Video()
    {
        button_Click.Play();


        GVAdsManager.instance.ShowRewardedVideo(delegate (string network, string callback)
       {

           // Only the complete result unlocks anything. The level after the stored selection is
           // opened, so LevelSelected 3 opens level 4.
           if (network.Equals("incentivized_result_complete"))
           {
               Unlock_Level(PlayerPrefs.GetInt("LevelSelected") + 1);
               confirmation_Watch_Video_Dialogue.SetActive(false);
               awarded_Dialogue.SetActive(true);
               Invoke("Disable_Rewarded_Dialogue", 2.5f);
           }

           else if (network.Equals("incentivized_reult_incomplete"))
           {
           }
       });
    }

    public void Unlock_Custome_Rewarded_Video(int num)
    {
        button_Click.Play();
        GVAdsManager.instance.ShowRewardedVideo(delegate (string network, string callback)
        {

            if (network.Equals("incentivized_result_complete"))
            {
                // Unlocks the given index rather than the one after the selection, and also hides
                // child 1 of its button.
                PlayerPrefs.SetInt("UnlockLevel" + num, 1);
                levelBTN[num].transform.GetChild(0).gameObject.SetActive(false);
                levelBTN[num].transform.GetChild(1).gameObject.SetActive(false);
                levelBTN[num].GetComponent<Button>().interactable = true;
                confirmation_Watch_Video_Dialogue.SetActive(false);
                awarded_Dialogue.SetActive(true);

                Invoke("Disable_Rewarded_Dialogue", 2.5f);
            }

            else if (network.Equals("incentivized_reult_incomplete"))
            {
            }
        });
    }

    public void Unlock_All_Games()
    {
        cashBundlesManager.instance.Main_Menu_Game_Purchased();
    }

    void Disable_Rewarded_Dialogue()
    {
        awarded_Dialogue.SetActive(false);
    }

    public void Buy_Level_With_INAP(int v)
    {
        cashBundlesManager.instance.inApp_GameContent_Script.ButtonCashIAP(v);
        cashBundlesManager.instance.inApp_GameContent_Script.Vehicle_Level_Reward_ofIAP(v);
    }

    public void UnLocked_All_Level_INAP()
    {
        // Sets every button's key and opens each button at once, without waiting for the next
        // Start.
        for (int i = 0; i < levelBTN.Length; i++)
        {
            PlayerPrefs.SetInt("UnlockLevel" + i, 1);
            levelBTN[i].GetComponent<Button>().interactable = true;
            levelBTN[i].transform.GetChild(0).gameObject.SetActive(false);
        }

        unlock_One_Level_BTN.SetActive(false);
        unlock_All_Level_BTN.SetActive(false);
    }

    public void On_Purchase_Fail()
    {
        // A failed purchase only hides the blackOut overlay; nothing is unlocked.
        cashBundlesManager.instance.inApp_GameContent_Script.blackOut.SetActive(false);
    }

    public void Show_One_Rewarded_Video()
    {
        button_Click.Play();
        GVAdsManager.instance.ShowRewardedVideo(delegate (string network, string callback)
        {

            if (network.Equals("incentivized_result_complete"))
            {
                // The 100 is saved at once; the label catches up when Disbale_Awarded_Dialogue
                // starts the count-up 2.5 seconds later.
                PlayerPrefs.SetInt("PlayerCash", PlayerPrefs.GetInt("PlayerCash") + 100);
                awardedDialogue.SetActive(true);
                watch_Video_Confirmation_Simple.SetActive(false);

                Invoke("Disbale_Awarded_Dialogue", 2.5f);

            }

            else if (network.Equals("incentivized_reult_incomplete"))
            {
            }
        });
    }

    void Disbale_Awarded_Dialogue()
    {
        awardedDialogue.SetActive(false);
        Update_Cash(100);
    }

    public void Update_Cash(int addCash)
    {
        // The scaled WaitForSeconds in Cash_Animation would never finish at time scale 0, so
        // normal time is forced.
        Time.timeScale = 1;
        cash = PlayerPrefs.GetInt("PlayerCash");
        temp_Cash = addCash;
        // Stopping by name ends any count-up still running, so only one coroutine writes the
        // label.
        StopCoroutine("Cash_Animation");
        StartCoroutine("Cash_Animation");
    }

    IEnumerator Cash_Animation()
    {

        Time.timeScale = 1;
        yield return new WaitForSeconds(0.12f);
        Time.timeScale = 1;
        // The count runs from the balance minus the added amount up to the full balance. With 600
        // stored and 100 added, it shows 500, 505, 510 and so on to 600, which takes 20 steps.
        add_Cash = Mathf.Abs(cash - temp_Cash);
        Debug.Log("Add Cash: " + add_Cash);

        while (add_Cash != temp_Cash + Mathf.Abs(cash - temp_Cash))
        {
            Time.timeScale = 1;
            // A wait this short still lasts at least one frame, so the count rises by 5 about once
            // per frame.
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

        if (AudioListener.pause)
        {
            AudioListener.pause = false;
        }
    }

}
