/*
 * Wraps MoPub ad serving for banners, interstitials and rewarded videos, plus Chartboost
 * interstitials, behind one persistent singleton component. OnEnable subscribes to MoPubManager
 * events, Start initializes the MoPub and AppLovin SDKs, and the SDK-initialized event starts a
 * coroutine that loads the ad-unit plugins and then creates the banner. Load events set
 * availability flags. Shown, dismissed and reward events pause or resume global audio and pass a
 * state string and tag to the most recently stored caller callback. A non-zero PlayerPrefs value
 * under noAdsString blocks banners and interstitials, but not rewarded videos.
 */
using System.Collections;
using UnityEngine;

public class GVAdsManager : MonoBehaviour
{

    /// <summary>
    /// Starts as an object made with new, whose isFromAwake is false, so the first component to run
    /// Awake replaces it; guarded methods called on it before then log an error and return early
    /// through checkAndLogError.
    /// </summary>
    public static GVAdsManager instance = new GVAdsManager();

    /// <summary>
    /// Each array gets a single inspector id in Start; methods index them with 0 or bannerIdIndex,
    /// which is only ever 0 in this code.
    /// </summary>
    private string[] _bannerAdUnits;
    private string[] _interstitialAdUnits;
    private string[] _rewardedVideoAdUnits;


    [Header("Mopub Ids")]
    public string bannerId = "Banner AdUnit Id";
    public string interstitialId = "Interstitial AdUnit Id";
    public string rewardedId = "Rewarded AdUnit Id";

    [Header("Banner Settings")]
    public bool showBannerAd = true;
    public AdMobBannerPosition bannerPosition;
    /// <summary>
    /// Set in every Awake, including on copies about to be destroyed; checkAndLogError treats false
    /// as the manager not having gone through Awake.
    /// </summary>
    private bool isFromAwake;
    /// <summary>
    /// Set by any MoPub ad-loaded event and cleared by destroyBanner; decides whether showBanner
    /// re-shows the existing banner or creates a new one.
    /// </summary>
    private bool isBannerCreated;
    private int bannerIdIndex;
    /// <summary>
    /// Each flag is raised by its loaded event and cleared when that ad is shown, so another load
    /// must arrive before it is true again.
    /// </summary>
    private bool interstitialAvailable, rewardedAvailable;


    public delegate void InterstitialCallBack(string adState, string adTag);

    public static event InterstitialCallBack onInterstitialCallback;

    public delegate void OnRewardedComplete(string adState, string adTag);

    public static OnRewardedComplete onrewardedComplete;

    /// <summary>
    /// Callback from the latest ShowRewardedVideo call; it stays stored and receives every later
    /// rewarded shown, reward and close event until another call replaces it.
    /// </summary>
    private OnRewardedComplete tmpOnRewardedComplete;

    /// <summary>
    /// Set only by the callback overload of ShowInterstitial; the overload without a callback
    /// leaves an earlier one in place, and it still gets shown and dismissed events.
    /// </summary>
    private InterstitialCallBack tmpOnInterstitialCallBack;

    public const string noAdsString = "GVNoAds_inapp";

    private void Awake()
    {
        // The first real component finds instance holding the new-made object with isFromAwake
        // false and takes over; a later copy, such as one in a reloaded scene, finds isFromAwake
        // true and destroys its own game object.
        if (instance == null || instance.isFromAwake == false)
        {
            instance = this;

            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
        isFromAwake = true;
    }

    private void Start()
    {
        // Built in Start, after inspector values are applied; adRequest_wait and the ad methods
        // read these arrays.
        _bannerAdUnits = new string[] { bannerId };
        _interstitialAdUnits = new string[] { interstitialId };
        _rewardedVideoAdUnits = new string[] { rewardedId };

        string _Id = "xxxxxxx";
        if (_bannerAdUnits.Length > 0)
            _Id = _bannerAdUnits[0];
        // MoPub starts with the banner id and no bidders, networks or mediation settings;
        // completion arrives as OnSdkInitializedEvent, subscribed in OnEnable before Start ran.
        var config = new MoPubBase.SdkConfiguration
        {
            AdUnitId = _Id,
            AdvancedBidders = new MoPubBase.AdvancedBidder[0],
            NetworksToInit = new MoPubBase.RewardedNetwork[0],
            MediationSettings = new MoPubBase.MediationSetting[0]
        };

        MoPubAndroid.InitializeSdk(config);

        AppLovin.SetSdkKey("APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
    }
    /// <summary>
    /// Waits one second, loads plugins for all three ad types, waits another second, then creates
    /// the banner only when no-ads is off and showBannerAd is set.
    /// </summary>
    IEnumerator adRequest_wait()
    {
        yield return new WaitForSeconds(1.0f);

        MoPubAndroid.LoadBannerPluginsForAdUnits(_bannerAdUnits);
        MoPubAndroid.LoadInterstitialPluginsForAdUnits(_interstitialAdUnits);
        MoPubAndroid.LoadRewardedVideoPluginsForAdUnits(_rewardedVideoAdUnits);

        yield return new WaitForSeconds(1.0f);
        if (checkInappNoAds() && showBannerAd && _bannerAdUnits.Length > 0)
        {
            createBanner();
        }

    }
    /// <summary>
    /// Returns true when PlayerPrefs holds 0 under noAdsString, which is also the result when the
    /// key was never written, so ads are allowed by default; any non-zero value returns false.
    /// </summary>
    private bool checkInappNoAds()
    {
        int tmpInapp = PlayerPrefs.GetInt(noAdsString);
        if (tmpInapp == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Pairing these subscriptions with the removals in OnDisable keeps the static MoPubManager
    /// events from calling into a disabled or destroyed component.
    /// </summary>
    private void OnEnable()
    {
        MoPubManager.OnSdkInitializedEvent += OnSdkInitializedEvent;
        MoPubManager.OnAdLoadedEvent += OnAdLoadedEvent;
        MoPubManager.OnAdFailedEvent += OnAdFailedEvent;
        MoPubManager.OnInterstitialShownEvent += OnInterstitialShownEvent;
        MoPubManager.OnInterstitialDismissedEvent += OnInterstitialDismissedEvent;
        MoPubManager.OnInterstitialLoadedEvent += OnInterstitialLoadedEvent;
        MoPubManager.OnInterstitialFailedEvent += OnInterstitialFailedEvent;

        MoPubManager.OnRewardedVideoShownEvent += OnRewardedVideoShownEvent;
        MoPubManager.OnRewardedVideoReceivedRewardEvent += OnRewardedVideoReceivedRewardEvent;
        MoPubManager.OnRewardedVideoClosedEvent += OnRewardedVideoClosedEvent;
        MoPubManager.OnRewardedVideoLoadedEvent += OnRewardedVideoLoadedEvent;
        MoPubManager.OnRewardedVideoFailedEvent += OnRewardedVideoFailedEvent;
    }
    private void OnDisable()
    {
        MoPubManager.OnSdkInitializedEvent -= OnSdkInitializedEvent;
        MoPubManager.OnAdLoadedEvent -= OnAdLoadedEvent;
        MoPubManager.OnAdFailedEvent -= OnAdFailedEvent;
        MoPubManager.OnInterstitialShownEvent -= OnInterstitialShownEvent;
        MoPubManager.OnInterstitialDismissedEvent -= OnInterstitialDismissedEvent;
        MoPubManager.OnInterstitialLoadedEvent -= OnInterstitialLoadedEvent;
        MoPubManager.OnInterstitialFailedEvent -= OnInterstitialFailedEvent;

        MoPubManager.OnRewardedVideoShownEvent -= OnRewardedVideoShownEvent;
        MoPubManager.OnRewardedVideoReceivedRewardEvent -= OnRewardedVideoReceivedRewardEvent;
        MoPubManager.OnRewardedVideoClosedEvent -= OnRewardedVideoClosedEvent;
        MoPubManager.OnRewardedVideoLoadedEvent -= OnRewardedVideoLoadedEvent;
        MoPubManager.OnRewardedVideoFailedEvent -= OnRewardedVideoFailedEvent;
    }
    private bool checkAndLogError()
    {
        if (isFromAwake == false)
            Debug.LogError("LOAD SPLASH SCREEN ADMANAGER NOT WORKING...");

        return isFromAwake;
    }
    /// <summary>
    /// Each AdMobBannerPosition maps to the MoPubBase.AdPosition of the same name; isBannerCreated
    /// is set later by OnAdLoadedEvent, not here.
    /// </summary>
    private void createBanner()
    {
        switch (bannerPosition)
        {
            case AdMobBannerPosition.TopLeft:
                MoPubAndroid.CreateBanner(_bannerAdUnits[bannerIdIndex], MoPubBase.AdPosition.TopLeft);
                break;
            case AdMobBannerPosition.TopCenter:
                MoPubAndroid.CreateBanner(_bannerAdUnits[bannerIdIndex], MoPubBase.AdPosition.TopCenter);
                break;
            case AdMobBannerPosition.TopRight:
                MoPubAndroid.CreateBanner(_bannerAdUnits[bannerIdIndex], MoPubBase.AdPosition.TopRight);
                break;
            case AdMobBannerPosition.BottomLeft:
                MoPubAndroid.CreateBanner(_bannerAdUnits[bannerIdIndex], MoPubBase.AdPosition.BottomLeft);
                break;
            case AdMobBannerPosition.BottomCenter:
                MoPubAndroid.CreateBanner(_bannerAdUnits[bannerIdIndex], MoPubBase.AdPosition.BottomCenter);
                break;
            case AdMobBannerPosition.BottomRight:
                MoPubAndroid.CreateBanner(_bannerAdUnits[bannerIdIndex], MoPubBase.AdPosition.BottomRight);
                break;
            case AdMobBannerPosition.Centered:
                MoPubAndroid.CreateBanner(_bannerAdUnits[bannerIdIndex], MoPubBase.AdPosition.Centered);
                break;
        }
    }
    //Banner Ads
    public void showBanner()
    {
        // With no-ads off, re-shows the banner once a load event has been seen and otherwise
        // creates it; with no-ads on it does nothing, while hideBanner and destroyBanner act
        // regardless.
        if (checkInappNoAds())
        {
            if (isBannerCreated)
                MoPubAndroid.ShowBanner(_bannerAdUnits[bannerIdIndex], true);
            else
                createBanner();
        }
    }
    public void hideBanner()
    {
        MoPubAndroid.ShowBanner(_bannerAdUnits[bannerIdIndex], false);
    }
    public void destroyBanner()
    {
        MoPubAndroid.DestroyBanner(_bannerAdUnits[bannerIdIndex]);
        // Resetting the flag makes the next showBanner create a new banner instead of showing the
        // destroyed one.
        bannerIdIndex = 0;
        isBannerCreated = false;
    }
    //InterstitialAds
    public void RequestInterstitial()
    {
        // Both guards must pass: no-ads off and the manager set up through Awake.
        if (checkInappNoAds() && checkAndLogError())
            MoPubAndroid.RequestInterstitialAd(_interstitialAdUnits[0], string.Empty, string.Empty);
    }

    public void ShowInterstitial()
    {
        if (checkInappNoAds() && checkAndLogError())
            MoPubAndroid.ShowInterstitialAd(_interstitialAdUnits[0]);
    }
    public void ShowInterstitial(InterstitialCallBack onInterstitialCallback)
    {
        if (checkInappNoAds() && checkAndLogError())
        {
            // Replaces any earlier callback, so only this caller gets the shown and dismissed
            // notifications from now on.
            tmpOnInterstitialCallBack = null;
            tmpOnInterstitialCallBack = onInterstitialCallback;
            MoPubAndroid.ShowInterstitialAd(_interstitialAdUnits[0]);
        }
    }

    //chartboost interstitial ads

    public void showChartboostInterstitial(GVCBLocation gvCBLocation)
    {
        if (checkInappNoAds() && checkAndLogError())
        {
            ChartboostSDK.Chartboost.showInterstitial(getCBLocationFromGVLocation(gvCBLocation));
        }
    }
    /// <summary>
    /// Values map by name, except Controls, which becomes ControlsBtn; any unlisted value falls to
    /// Default.
    /// </summary>
    private ChartboostSDK.CBLocation getCBLocationFromGVLocation(GVCBLocation gvCBLocation)
    {
        switch (gvCBLocation)
        {
            case GVCBLocation.Quit:
                return ChartboostSDK.CBLocation.Quit;
            case GVCBLocation.Settings:
                return ChartboostSDK.CBLocation.Settings;
            case GVCBLocation.PlayBtn:
                return ChartboostSDK.CBLocation.PlayBtn;
            case GVCBLocation.Controls:
                return ChartboostSDK.CBLocation.ControlsBtn;
            case GVCBLocation.LevelBtnClick:
                return ChartboostSDK.CBLocation.LevelBtnClick;
            case GVCBLocation.LevelComplete:
                return ChartboostSDK.CBLocation.LevelComplete;
            case GVCBLocation.LevelFail:
                return ChartboostSDK.CBLocation.LevelFail;
            case GVCBLocation.Pause:
                return ChartboostSDK.CBLocation.Pause;
            default:
                return ChartboostSDK.CBLocation.Default;
        }

    }

    //Rewarded Ads
    public void RequestRewardedVideo()
    {
        // Unlike banners and interstitials, rewarded videos skip the no-ads check, so they can
        // still be requested after the flag is set.
        if (checkAndLogError())
            MoPubAndroid.RequestRewardedVideo(_rewardedVideoAdUnits[0], null, null, null, 99999, 99999, null);
    }

    public void ShowRewardedVideo(OnRewardedComplete rewardedcallback)
    {
        if (checkAndLogError())
        {
            // When no load event has arrived since the last show, the player sees a native alert
            // instead and the stored callback is left unchanged.
            if (isRewardedAvailable())
            {
                tmpOnRewardedComplete = null;
                tmpOnRewardedComplete = rewardedcallback;

                MoPubAndroid.ShowRewardedVideo(_rewardedVideoAdUnits[0], null);
            }
            else
            {
                GVNativePopup.GVNativeAlert.showAlertBox("Rewarded video not available, Try again later.");
            }
        }
    }
    private bool isRewardedAvailable()
    {
        if (checkAndLogError())
            return rewardedAvailable;

        return false;
    }
    /// <summary>
    /// Like isRewardedAvailable, returns false and logs an error when the manager was not set up
    /// through Awake.
    /// </summary>
    private bool isInterstitialAvailable()
    {
        if (checkAndLogError())
            return interstitialAvailable;

        return false;
    }
    public void OnSdkInitializedEvent(string adUnitId)
    {
        // Ad plugins are loaded only after this event, through the delayed coroutine.
        StartCoroutine(adRequest_wait());
    }

    public void OnAdLoadedEvent(string adUnitId, float height)
    {
        isBannerCreated = true;
    }

    public void OnAdFailedEvent(string adUnitId, string error)
    {
    }

    public void OnInterstitialShownEvent(string adUnitId)
    {
        interstitialAvailable = false;
        // Game audio is paused while the ad covers the screen and resumed on dismiss.
        AudioListener.pause = true;

        if (tmpOnInterstitialCallBack != null)
            tmpOnInterstitialCallBack("show", "GV_mopub_interstitialshown");
    }

    public void OnInterstitialDismissedEvent(string adUnitId)
    {
        AudioListener.pause = false;
        if (tmpOnInterstitialCallBack != null)
            tmpOnInterstitialCallBack("hide", "GV_mopub_interstitialdismissed");
    }

    public void OnInterstitialLoadedEvent(string adUnitId)
    {
        interstitialAvailable = true;
    }

    public void OnInterstitialFailedEvent(string adUnitId, string error)
    {
    }

    public void OnRewardedVideoShownEvent(string adUnitId)
    {
        rewardedAvailable = false;
        AudioListener.pause = true;
        if (tmpOnRewardedComplete != null)
            tmpOnRewardedComplete("incentivized_video_shown", "GV_mopub_rewardedshown");
    }


    public void OnRewardedVideoReceivedRewardEvent(string arg1, string arg2, float arg3)
    {
        // Requests the next rewarded video at once so rewardedAvailable can become true again;
        // audio resumes here and again on close.
        RequestRewardedVideo();
        AudioListener.pause = false;
        if (tmpOnRewardedComplete != null)
            tmpOnRewardedComplete("incentivized_result_complete", "GV_mopub_rewardedReceiveReward");
    }

    public void OnRewardedVideoClosedEvent(string adUnitId)
    {
        AudioListener.pause = false;
        if (tmpOnRewardedComplete != null)
            tmpOnRewardedComplete("incentivized_video_close", "GV_mopub_rewardedclose");
    }

    public void OnRewardedVideoLoadedEvent(string adUnitId)
    {
        rewardedAvailable = true;
    }

    public void OnRewardedVideoFailedEvent(string adUnitId, string error)
    {
    }
    /// <summary>
    /// Chosen in the inspector and read by createBanner.
    /// </summary>
    public enum AdMobBannerPosition
    {
        BottomCenter,
        BottomLeft,
        BottomRight,
        TopCenter,
        TopLeft,
        TopRight,
        Centered
    }
    /// <summary>
    /// Game-side names for Chartboost locations, translated by getCBLocationFromGVLocation.
    /// </summary>
    public enum GVCBLocation
    {
        Quit,
        Settings,
        PlayBtn,
        Controls,
        LevelBtnClick,
        LevelComplete,
        LevelFail,
        Pause
    }
}
