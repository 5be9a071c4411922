/*
 * Keeps video-reward counters in PlayerPrefs under "ppVids" plus the button index. A completed
 * video decrements the counter for its index. Index 0 is a single free claim, recorded by the
 * "claimer1" key. Index 1 pays when its counter, which starts at 3, reaches zero, and then resets
 * it to 3. Index 2 pays the same way and resets to 6. After each reward Start runs again to
 * refresh the labels.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * This script handles the giving rewards via videos , and its limit 
 * and this rewards , its amount 
 * 
 */
public class rewardsByVideos : MonoBehaviour {
	private string ppVids="ppVids";

	//each of index here is a respective button in hirarchy 

	[HideInInspector]
	public int[] arrayIntVids;
	public GameObject[] buttons;
	public GameObject rewarded_Dialogue;
	public Text rewarded_Cash_Text;
	public Text free_Claim_Reward_Text;
	public Text[] texts_;

	/// <summary>
	/// The marker key keeps this from running more than once per install, and the first run seeds
	/// three required videos for index 1.
	/// </summary>
	void oneTimeOnly(){
		string number1="first_time_198452"; 
		if(!PlayerPrefs.HasKey(number1)){
			PlayerPrefs.SetInt(number1,10);
			PlayerPrefs.SetInt(ppVids+1,3);
		}
	}


	void Start () {
		oneTimeOnly ();
		// Slot 0 is fixed at 1, and slot 2 is left at 0 because it is not read from PlayerPrefs.
		arrayIntVids = new int[3] ;
		arrayIntVids [0] = 1;
		arrayIntVids [1] = PlayerPrefs.GetInt (ppVids + 1);

		if (!PlayerPrefs.HasKey ("claimer1")) {
			texts_ [0].text = "CLAIM";
		} else {
			texts_ [0].text = "CLAIMED";
			buttons [0].GetComponent<Button> ().interactable = false;
		}

		texts_ [1].text = "WATCH " + arrayIntVids [1] + " VIDEOS";
	}
	/*
	 * here is an index to check whether he watched enough vidoes 
	 * 
	 */
	public void functionVideo(int i){
		if (i == 0) {
			//no check inside because index zero doesn't have a limiter
			if (!PlayerPrefs.HasKey ("claimer1")) {
				resumeFromVideo (i);
			}
		} else {
			watchVideoTime (i);
		}



	}
	public void watchVideoTime ( int i) {
		//this condition is required to skip adds 
		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) {
			resumeFromVideo(i);
			return;
		}
		GVAnalyticsManager.instance.LogEvent ("watch_video_to_for_cash_bundle");
		GVAdsManager.instance.ShowRewardedVideo (delegate ( string network, string callback ) {
			if (network.Equals ("incentivized_result_complete")) {
				resumeFromVideo (i);
			}
		});
	}

	public void resumeFromVideo(int i){
		int goldRewards = cashBundlesManager.instance.cashRewards_Videos [i];
		// The counter drops before any check. For index 1, stored values 3, 2, 1 become 2, 1, 0,
		// so the third video pays and resets the counter.
		PlayerPrefs.SetInt (ppVids + i,PlayerPrefs.GetInt (ppVids + i)-1);
		if (i == 0) {
			PlayerPrefs.SetInt ("claimer1", 10);
			cashBundlesManager.addCash (goldRewards);
			free_Claim_Reward_Text.color = Color.grey;
			cashBundlesManager.instance.inApp_GameContent_Script.panelMain.SetActive (false);
			cashBundlesManager.instance.inApp_GameContent_Script.panelConfirmation.SetActive (true);
			// This label is fixed at 100 whatever goldRewards holds.
			cashBundlesManager.instance.inApp_GameContent_Script.confirmCash.text ="100 Cash";
			Invoke ("Disable_Rewarded_Dialogue_100",2.5f);
		}
		if (i == 1 && PlayerPrefs.GetInt (ppVids +i) <=0) {
			PlayerPrefs.SetInt (ppVids + i, 3 );

			cashBundlesManager.addCash (goldRewards);
			rewarded_Dialogue.SetActive(true);
			rewarded_Cash_Text.text = goldRewards.ToString() + " Cash";

			cashBundlesManager.instance.inApp_GameContent_Script.panelMain.SetActive (false);
			Invoke ("Disable_Rewarded_Dialogue_1000",2.5f);
		}
		if (i == 2 && PlayerPrefs.GetInt (ppVids +i) <=0) {
			PlayerPrefs.SetInt (ppVids + i, 6);
			cashBundlesManager.addCash (goldRewards);
		}

		// Re-running Start re-reads the counters and relabels the buttons; oneTimeOnly does
		// nothing once its marker exists.
		Start ();

	}

	void Update1(){
	}

	/// <summary>
	/// The animated amounts 100 and 1000 are fixed in code and do not depend on goldRewards.
	/// </summary>
	void Disable_Rewarded_Dialogue_100()
	{
		rewarded_Dialogue.SetActive (false);
		cashBundlesManager.instance.Cash_Animation (100);
	}
	void Disable_Rewarded_Dialogue_1000()
	{
		rewarded_Dialogue.SetActive (false);
		cashBundlesManager.instance.Cash_Animation (1000);
	}
}
