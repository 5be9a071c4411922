/*
 * A scene-surviving singleton that holds the PlayerPrefs key for cash and opens or closes the cash
 * bundle canvas. Its static helpers write cash through that key and refresh the cash labels of
 * MenuManager and VehicleManager when those exist. Cash_Animation forwards a reward amount to
 * whichever of the two is present.
 */
using UnityEngine;

public class cashBundlesManager : MonoBehaviour {

    public static cashBundlesManager instance;
    public IN_APP_GameCont inApp_GameContent_Script;
    public GVNativeIAP.GVIAPButton iAP_Purchase_All_Products;
	public GameObject canvasGameobject;

	public string CASH_STR_ASSIGN = "PlayerCash";

	public static string CASH_STR = "PlayerCash";

	public int[] cashRewards_Videos = new int[]{100,1000};
    

	// Use this for initialization
	void Awake ()
	{
        // The first copy to wake becomes the instance and survives scene loads. A later copy stays
        // alive but only logs an error.
        if (!instance)
		{
			instance = this;
			DontDestroyOnLoad (this);
		}
		if (instance != this)
        {
            Debug.LogError("Violation of Singelton pattern " + this);
        }
	}

	void Start () 
	{
		// Copies the Inspector key into the static CASH_STR used by the static helpers. Calls made
		// before Start use the initial "PlayerCash".
		CASH_STR = CASH_STR_ASSIGN;
        // Starting after 1 second, audio is unpaused every 0.3 seconds if anything paused it.
        InvokeRepeating("EnableAudio", 1f, 0.3f);
	}

    void EnableAudio()
    {
        if (AudioListener.pause)
        {
            AudioListener.pause = false;
        }
    }

	public void showHideCashBundle(bool booleanV){
		if (booleanV) {

            // All panels are hidden first so the bundle always opens on the first child. The
            // canvas needs at least one child.
            for (int i = 0; i < canvasGameobject.transform.childCount; i++)
            {
                canvasGameobject.transform.GetChild(i).gameObject.SetActive(false);
            }
			canvasGameobject.transform.GetChild(0).gameObject.SetActive(true);
			canvasGameobject.SetActive (true);
		} 
		else 
		{
			canvasGameobject.SetActive (false);
		}
	}



	public static void showCashBundle(){
		if (instance) 
		{
			instance.showHideCashBundle (true);
		}
	}

	public void hideCashBundle(){
		showHideCashBundle (false);
	}
	public static void hideCashBundleS(){
		if (instance) {
			instance.showHideCashBundle (false);
		}   
	}


	void allRefreshes(){

		if (MenuManager.instance) 
		{
			MenuManager.instance.playerCashText.text = PlayerPrefs.GetInt (CASH_STR).ToString();
		}
		if (VehicleManager.instance) {
			VehicleManager.instance.playerCash.text = PlayerPrefs.GetInt (CASH_STR).ToString();

		}

	}

	/// <summary>
	/// setCash and addCash reach through instance, so they need a live cashBundlesManager. Only the
	/// MenuManager and VehicleManager labels are refreshed.
	/// </summary>
	public static void setCash(int cashi){
		PlayerPrefs.SetInt (CASH_STR, cashi);
		instance.allRefreshes ();
	}

	public static void addCash(int cashi){
		PlayerPrefs.SetInt (CASH_STR, cashi + PlayerPrefs.GetInt (CASH_STR));
		instance.allRefreshes ();
	}

	public static int getCash(){
		return PlayerPrefs.GetInt (CASH_STR);
	}

    public void Main_Menu_Game_Purchased()
    {
        inApp_GameContent_Script.ButtonCashIAP(3);
        iAP_Purchase_All_Products.purchaseProduct();
    }

    public void Cash_Animation(int num)
    {
        if (MenuManager.instance)
        {
            MenuManager.instance.Update_Cash(num);
        }
        if (VehicleManager.instance)
        {
            VehicleManager.instance.Update_Cash(num);
        }
    }
	
}
