/*
 * Runs an in-app purchase screen. At Start it fills each cash box's labels from listCashes.
 * Purchase and restore handlers grant cash, vehicles, levels or an unlock-all, and write the
 * unlock state to PlayerPrefs. Each grant shows a confirmation panel, and an Invoke hides that
 * panel after 2.5 seconds. A cash grant is added through cashBundlesManager at once, and the
 * coroutine then passes the amount to MenuManager and VehicleManager 2.7 seconds later, after the
 * panel has closed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class IN_APP_GameCont : MonoBehaviour {
	
	//REMOVE ADS RELATED THINGS
	public const string noAdsString = "NoAds_556677";
	public string noAds_ID_IAP="no_Ads";
	//ENDS HERE

	[System.Serializable]
	public struct cashD
	{
		public int gameCashToGive;
		public string gameCashText;
		public string actualCashText;
	}
	public cashD[] listCashes;

	/// <summary>
	/// Child positions inside each box Transform; the Text at child 1 gets gameCashText and the
	/// Text at child 2 gets actualCashText.
	/// </summary>
	public int indexGameCashText=1;
	public int indexActualCashText=2;

	/// <summary>
	/// Matched to listCashes by index, so listCashes needs at least as many entries as there are
	/// boxes.
	/// </summary>
	public Transform[] pCashesBoxes;
	public GameObject panelMain;
	public GameObject panelConfirmation;
	public GameObject blackOut;
	public Text confirmCash;

	public void plus_button(){
		string s1 = "cash_button_plus_iap";
		print (s1);
		GVAnalyticsManager.instance.LogEvent (s1);
	}

	/// <summary>
	/// Runs every time the object is enabled, so a confirmation still showing when the screen was
	/// closed is hidden on reopening.
	/// </summary>
	void OnEnable(){
		panelConfirmation.SetActive (false);
	}
	void Awake(){
	}


	void setLIST(){
		for (int index = 0; index < pCashesBoxes.Length; index++) {
			pCashesBoxes [index].GetChild(indexGameCashText).GetComponent<Text> ().text = listCashes [index].gameCashText;
			pCashesBoxes [index].GetChild(indexActualCashText).GetComponent<Text> ().text = listCashes [index].actualCashText;
		}
	}

	// Use this for initialization
	void Start () {
		setLIST ();
		bool ua;
	}

	//button to display in_app_canvas_Panel
	public void ButtonCashIAP(int val)
	{
		// Values outside listCashes are ignored; for example, val 0 logs "cashBox_1_IAPs_button"
		// and shows the blackout.
		if(val>=0 && val < listCashes.Length)
		{
			GVAnalyticsManager.instance.LogEvent("cashBox_"+(val+1)+"_IAPs_button");
			blackOut.SetActive (true);
		}
	}

	//actual button Click of IAP
	public void giveReward_ofIAP(int v)
	{
		blackOut.SetActive (false);

		panelConfirmation.SetActive (true);
		panelMain.SetActive (false);
		Invoke ("Disable_PanelConfirmation_Dialogue",2.5f);
		// v is used directly as an index into listCashes.
		confirmCash.text = listCashes [v].gameCashText + " CASH !";

		// The 2.7 second delay lets the 2.5 second confirmation close before the managers' totals
		// change.
		StartCoroutine(Update_Cash(listCashes[v].gameCashToGive));
	
		cashBundlesManager.addCash (listCashes [v].gameCashToGive);

		// The logged value is one-based, so bundle 0 reports 1.
		GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.InAppPurchased,(v+1));
		allRefreshes ();

	}

	public void Vehicle_Level_Reward_ofIAP(int v)
	{
		blackOut.SetActive (false);

		panelConfirmation.SetActive (true);
		Invoke ("Disable_PanelConfirmation_Dialogue",2.5f);


		Debug.Log ("Vehicles Unlocked");
		if (VehicleManager.instance) {
			VehicleManager.instance.UnLocked_All_Vehicles_INAP ();
			// The message changes only for v 4 or 5 and only when the manager exists; otherwise
			// the panel keeps its previous text.
			if (v == 4) {
				confirmCash.text = "All Vehicles Unlocked!";
			}
		}
		if (LevelManager.instance) {
			LevelManager.instance.UnLocked_All_Level_INAP ();
			if (v == 5) {
				confirmCash.text = "All Levels Unlocked!";
			}
		}

		GVAnalyticsManager.instance.LogEvent(GVAnalyticsManager.GVAnalyticsEvent.InAppPurchased,(v+1));
		allRefreshes ();

	}

	//REMOVE ADS STUFF
	public void giveReward_UNLOCK_ALL_ofIAP()	
	{
		blackOut.SetActive (false);

		panelConfirmation.SetActive (true);
		Invoke ("Disable_PanelConfirmation_Dialogue",2.5f);
		confirmCash.text = " ALL THE LOCKED GAME CONTENT !";

		unlockAllThings ();
		GVAnalyticsManager.instance.LogEvent("unlock_all_IAP");

		// The flag is stored before it is read back, so the unlock-all button is hidden whenever
		// MenuManager exists.
		PlayerPrefs.SetInt ("Unlocked_My_Game", 1);
		if (MenuManager.instance) {
			if (PlayerPrefs.GetInt ("Unlocked_My_Game") == 1) {
				MenuManager.instance.unlock_All_Game_BTN.SetActive (false);
			}
		}

	}
	//ENDS HERE

	public void unlockAllThings(){
		PlayerPrefs.SetInt ("GVNoAds_inapp", 10);
		// Marks players 0 to 4 and levels 0 to 14 as unlocked.
		for (int i = 0; i < 5; i++) {
			PlayerPrefs.SetInt ("UnlockPlayer" + i, 1);
		}
		for (int i = 0; i < 15; i++) {
			PlayerPrefs.SetInt ("UnlockLevel" + i, 1);
		}

		GVAdsManager.instance.destroyBanner ();
	}

	public void watchVideo ()
	{
		GVAnalyticsManager.instance.LogEvent (GVAnalyticsManager.GVAnalyticsEvent.WatchVideoEarnCoins);

		// The reward is given only when the first callback argument equals
		// "incentivized_result_complete".
		GVAdsManager.instance.ShowRewardedVideo (delegate ( string network, string callback ) {
			if (network.Equals ("incentivized_result_complete")) {
				giveReward_ofVideo();
			}
		});
	}
	public void giveReward_ofVideo(){
		cashBundlesManager.addCash (100);
		allRefreshes ();
	}

	void allRefreshes()
	{
	}
	public void zClixk_noAds(){
		GVAnalyticsManager.instance.LogEvent ("noAds_IAPs_button");
	}
	public void zClixk_restore(){
		GVAnalyticsManager.instance.LogEvent ("restore_IAPs_button");
	}

	public void IAP_restoreButton_success(GVNativeIAP.IAPRestoreIDs obj)
	{
		// Each restored id equal to noAds_ID_IAP triggers the unlock again, so duplicates repeat
		// the same PlayerPrefs writes.
		for (int i = 0; i < obj.productIds.Length; i++) {
			if (obj.productIds [i] == noAds_ID_IAP) {
				IAP_noAds_success ();
			}
		}
	}
	public void IAP_noAds_success()
	{
		unlockAllThings ();
	}

	void Disable_PanelConfirmation_Dialogue()
	{
		panelConfirmation.SetActive (false);
	}

	IEnumerator Update_Cash(int num)
	{
		yield return new WaitForSeconds (2.7f);
		if (MenuManager.instance) {
			MenuManager.instance.Update_Cash (num);
		}
		if (VehicleManager.instance) {
			VehicleManager.instance.Update_Cash (num);
		}
	}
}
