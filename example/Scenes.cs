// The scenes, as the engine's editor would have laid them out: objects, their fields, and each
// button wired to its handler. Art is a blank placeholder. Wiring only, no game logic.
using System;
using System.Reflection;
using GVNativeIAP;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// These names must match the strings passed to LoadScene, such as "Splash" in Host.Start and
    /// "GamePlay" in the level item.
    /// </summary>
    public static void Register()
    {
        Engine.Register("Splash", Splash);
        Engine.Register("MainMenu", MainMenu);
        Engine.Register("04_TrainingRoom", TrainingRoom);
        Engine.Register("VehicleSelection", VehicleSelection);
        Engine.Register("LevelSelection", LevelSelection);
        Engine.Register("GamePlay", GamePlay);
        Engine.Register("UIAnimatorDemo", UIAnimatorDemo);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // Unity's bool conversion of a null parent is false, so the object stays a root.
        if (parent) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Btn(string name, GameObject parent, UnityAction onClick, bool active = true)
    {
        Button button = Obj(name, parent, active).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Dialogues always start hidden. The close button is named "Close" plus the dialogue's name,
    /// which keeps it distinct for Host's name lookup, and it passes the dialogue itself to the
    /// close handler.
    /// </summary>
    static GameObject Dialogue(string name, GameObject parent, Action<GameObject> close)
    {
        GameObject dialogue = Obj(name, parent, false);
        Btn("Close" + name, dialogue, () => close(dialogue));
        return dialogue;
    }

    static GVIAPButton Product(string name, GameObject parent, string productId, UnityAction success, UnityAction failed)
    {
        // Success and failure are wired to the billing component's events, not to a click.
        GVIAPButton product = Obj(name, parent).AddComponent<GVIAPButton>();
        product.productId = productId;
        product.onPurchaseSuccess.AddListener(success);
        product.onPurchaseFailed.AddListener(failed);
        return product;
    }

    /// <summary>A button that buys through billing, after its own handler when it has one.</summary>
    static GVIAPButton Purchase(string name, GameObject parent, string productId, UnityAction success, UnityAction failed, UnityAction onClick = null)
    {
        GVIAPButton product = Product(name, parent, productId, success, failed);
        // On a click, the extra handler runs first, then the purchase; a null handler is skipped
        // by ?..
        product.gameObject.AddComponent<Button>().onClick.AddListener(() =>
        {
            onClick?.Invoke();
            product.purchaseProduct();
        });
        return product;
    }

    /// <summary>Offers 1 to 3: each sets its number, then shows a video.</summary>
    static void OfferButtons(GameObject dialogue, Action<int> setOffer, UnityAction showVideo)
    {
        for (int i = 1; i <= 3; i++)
        {
            // Copies i so offers 1, 2 and 3 each keep their own number in the closure.
            int offer = i;
            Btn("Offer" + i, dialogue, () => { setOffer(offer); showVideo(); });
        }
    }

    static AudioSource Sound(GameObject owner) { return owner.AddComponent<AudioSource>(); }

    static Sprite Art(string name) { return new Sprite { name = name }; }

    /// <summary>Sets a private serialized field, as the scene file does.</summary>
    static void Set(object target, string field, object value)
    {
        // Finds a non-public instance field on the object's runtime type by name. With a misspelt
        // name, GetField returns null and the SetValue call throws a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static void Splash()
    {
        Obj("Splash").AddComponent<Splash>().nextSceneTime = 3;
        GameObject logo = Obj("Logo");
        logo.AddComponent<Image>();
        logo.AddComponent<UISpriteFade>();

        GameObject plugins = Obj("Plugins");
        plugins.AddComponent<GVAllPluginsDonotDestroy>();
        plugins.AddComponent<GVAdsManager>();
        plugins.AddComponent<OneSignalInitialize>();
        Btn("NativePopup", plugins, plugins.AddComponent<GVNativePopup_Example>().showPopup);
        Btn("NativeRateUs", plugins, GVNativeRateUs.openNativeRateUs);

        // The cash canvas starts inactive under the bundle manager, which receives it as
        // canvasGameobject.
        cashBundlesManager bundles = Obj("CashBundlesManager", plugins).AddComponent<cashBundlesManager>();
        GameObject canvas = bundles.canvasGameobject = Obj("CashCanvas", bundles.gameObject, false);
        IN_APP_GameCont store = bundles.inApp_GameContent_Script = canvas.AddComponent<IN_APP_GameCont>();
        rewardsByVideos videos = canvas.AddComponent<rewardsByVideos>();
        store.panelMain = Obj("Main", canvas);
        store.panelConfirmation = Obj("Confirmation", canvas, false);
        store.confirmCash = Label("ConfirmCash", store.panelConfirmation);
        store.blackOut = Obj("BlackOut", canvas, false);
        Btn("CloseCash", store.panelMain, bundles.hideCashBundle);

        // The fourth entry sets no gameCashToGive, so it stays 0; its box gets an unlock-all
        // button instead of a purchase.
        store.listCashes = new[]
        {
            new IN_APP_GameCont.cashD { gameCashToGive = 5000, gameCashText = "5000", actualCashText = "$0.99" },
            new IN_APP_GameCont.cashD { gameCashToGive = 15000, gameCashText = "15000", actualCashText = "$1.99" },
            new IN_APP_GameCont.cashD { gameCashToGive = 50000, gameCashText = "50000", actualCashText = "$4.99" },
            new IN_APP_GameCont.cashD { gameCashText = "ALL", actualCashText = "$5.99" },
        };
        store.pCashesBoxes = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            int bundle = i;
            GameObject box = Obj("Box" + i, store.panelMain);
            store.pCashesBoxes[i] = box.transform;
            // Boxes 0 to 2 buy products cash_0 to cash_2. Each click runs ButtonCashIAP(bundle)
            // before billing, success gives that bundle's reward, and failure hides the blackout.
            if (i < 3) Purchase("BuyCash" + i, box, "cash_" + i, () => store.giveReward_ofIAP(bundle), () => store.blackOut.SetActive(false), () => store.ButtonCashIAP(bundle));
            else Btn("UnlockAll", box, bundles.Main_Menu_Game_Purchased);
            Label("Cash" + i, box);
            Label("Price" + i, box);
        }
        // The unlock-all product has no button of its own; the bundle manager holds it.
        bundles.iAP_Purchase_All_Products = Product("UnlockAllProduct", bundles.gameObject, "unlock_all", store.giveReward_UNLOCK_ALL_ofIAP, () => store.blackOut.SetActive(false));
        // Failure does nothing here; zClixk_noAds runs before billing.
        Purchase("NoAds", store.panelMain, store.noAds_ID_IAP, store.IAP_noAds_success, () => { }, store.zClixk_noAds);
        // Restore uses the no-ads product id with empty success and failure. Its button runs
        // zClixk_restore, then restorePurchases, in the order the listeners are added.
        GVIAPButton restore = Product("Restore", store.panelMain, store.noAds_ID_IAP, () => { }, () => { });
        restore.onRestore.AddListener(store.IAP_restoreButton_success);
        Button restoreButton = restore.gameObject.AddComponent<Button>();
        restoreButton.onClick.AddListener(store.zClixk_restore);
        restoreButton.onClick.AddListener(restore.restorePurchases);
        Btn("Plus", store.panelMain, store.plus_button);
        Btn("WatchVideo", store.panelMain, store.watchVideo);

        // Button 0 claims the free reward and button 1 the three-video reward, through
        // functionVideo(0) and functionVideo(1).
        videos.buttons = new[] { Btn("FreeClaim", store.panelMain, () => videos.functionVideo(0)).gameObject, Btn("Watch3Videos", store.panelMain, () => videos.functionVideo(1)).gameObject };
        videos.texts_ = new[] { Label("FreeClaimText", videos.buttons[0]), Label("Watch3VideosText", videos.buttons[1]) };
        videos.free_Claim_Reward_Text = Label("FreeClaimReward", videos.buttons[0], "100 CASH");
        // Video rewards reuse the store's confirmation panel and its cash label.
        videos.rewarded_Dialogue = store.panelConfirmation;
        videos.rewarded_Cash_Text = store.confirmCash;
    }

    static void MainMenu()
    {
        GameObject root = Obj("Menu");
        MenuManager menu = root.AddComponent<MenuManager>();
        menu.button_Click = Sound(root);
        menu.coin_Adding_Sound = Sound(root);
        // The music lives on its own root tagged "Menu", outside the Menu object.
        GameObject music = Obj("MenuMusic");
        music.tag = "Menu";
        menu.menu_Music = Sound(music);
        menu.audioMixer = new AudioMixer { name = "Mixer" };
        menu.audioMixer.SetFloat("vFX", 2);
        menu.audioMixer.SetFloat("vM", -2);
        menu.OnBTN = Art("On");
        menu.OffBTN = Art("Off");
        menu.moreAppsLink = "https://example.com/more-apps";
        menu.rateUsLink = "https://example.com/rate";
        menu.privayLink = "https://example.com/privacy";
        menu.nextSceneTime = 2;
        menu.playerCashText = Label("Cash", root);
        menu.creditsText = Label("Credits", root);
        menu.loading = Obj("Loading", root, false);

        Btn("Play", root, menu.Next_Scene);
        Btn("Training", root, menu.Training_Scene);
        Btn("TrainingRoom", root, menu.TrainingRoom);
        Btn("MoreApps", root, menu.More_Apps);
        Btn("Privacy", root, menu.OpenPrivayLink);
        Btn("RateUs", root, menu.RateUsDialogue);
        Btn("Settings", root, menu.Settings);
        Btn("CashBundles", root, menu.Open_More_Rewarded_Dialogue);
        Btn("Offers", root, menu.OpenRewared_Dialogue);
        menu.freeCashBTN = Btn("FreeCash", root, menu.FreeCash);
        menu.unlock_All_Game_BTN = Btn("UnlockGame", root, menu.Unlock_All_Games).gameObject;

        menu.rateUsDialogue = Dialogue("RateUsDialogue", root, menu.Disable_GameObject);
        Btn("Yes", menu.rateUsDialogue, menu.RateUs_Yes);
        Btn("No", menu.rateUsDialogue, menu.RateUs_No);
        menu.settingDialogue = Dialogue("SettingsDialogue", root, menu.Disable_GameObject);
        menu.soundBTN = Btn("Sound", menu.settingDialogue, menu.Sound_Fx_On_Off);
        // Both toggles start showing the On sprite.
        menu.soundBTN.gameObject.AddComponent<Image>().sprite = menu.OnBTN;
        menu.musicBTN = Btn("Music", menu.settingDialogue, menu.Music_Fx_Off);
        menu.musicBTN.gameObject.AddComponent<Image>().sprite = menu.OnBTN;
        GameObject exit = Dialogue("ExitDialogue", root, menu.Disable_GameObject);
        // The exit dialogue is tagged "ExitDialogue" and opened by the Exit button through
        // Enable_GameObject.
        exit.tag = "ExitDialogue";
        Btn("Quit", exit, menu.Quit);
        Btn("Exit", root, () => menu.Enable_GameObject(exit));
        menu.watch_Video_Confirmation_Simple = Dialogue("WatchVideoDialogue", root, menu.Disable_GameObject);
        Btn("Watch", menu.watch_Video_Confirmation_Simple, menu.Show_One_Rewarded_Video);
        Btn("WatchVideo", root, () => menu.Enable_GameObject(menu.watch_Video_Confirmation_Simple));
        menu.rewrdedDialogue = Dialogue("OffersDialogue", root, menu.Disable_GameObject);
        // The same offer wiring as the vehicle shop, on the menu's own dialogue.
        OfferButtons(menu.rewrdedDialogue, menu.Set_Rewarded_Video_Num, menu.Show_More_Rewarded_Video);
        menu.awardedDialogue = Dialogue("AwardedDialogue", root, menu.Disable_GameObject);
        menu.rewardedCashText = Label("AwardedCash", menu.awardedDialogue);
    }

    static void TrainingRoom()
    {
        TrainingRoom room = Obj("TrainingRoom").AddComponent<TrainingRoom>();
        room.loading = Obj("Loading", room.gameObject, false);
        Btn("Back", room.gameObject, room.BackToMainMenu);
    }

    /// <summary>
    /// The demo manager's panel and popup references and the panel list are all private fields, so
    /// each is set through reflection.
    /// </summary>
    static void UIAnimatorDemo()
    {
        GameObject root = Obj("DemoUI");
        UIAnimatorDemo.DemoUIManager manager = root.AddComponent<UIAnimatorDemo.DemoUIManager>();
        UIAnimatorDemo.PanelManager panels = Obj("Panels", root).AddComponent<UIAnimatorDemo.PanelManager>();
        Set(manager, "m_panelManager", panels);
        Set(manager, "m_popupManager", Obj("Popups", root).AddComponent<UIAnimatorDemo.PopupManager>());
        Set(panels, "m_panels", new UIAnimatorDemo.BasePanel[]
        {
            DemoPanel<UIAnimatorDemo.MainMenu>("MainMenuPanel", panels.gameObject),
            DemoPanel<UIAnimatorDemo.HighscoreResults>("HighscorePanel", panels.gameObject),
            DemoPanel<UIAnimatorDemo.FlashBangResults>("FlashBangPanel", panels.gameObject),
        });
    }

    /// <summary>
    /// Each panel gets a MenuButtons component with three navigation buttons, then the panel is
    /// linked to it through its private m_menuButtons field.
    /// </summary>
    static T DemoPanel<T>(string name, GameObject parent) where T : UIAnimatorDemo.BasePanel, new()
    {
        T panel = Obj(name, parent).AddComponent<T>();
        UIAnimatorDemo.MenuButtons buttons = panel.gameObject.AddComponent<UIAnimatorDemo.MenuButtons>();
        Set(buttons, "m_mainMenuButton", Obj("ToMainMenu", panel.gameObject).AddComponent<Button>());
        Set(buttons, "m_highscoreResultsButton", Obj("ToHighscores", panel.gameObject).AddComponent<Button>());
        Set(buttons, "m_flashBangResultsButton", Obj("ToFlashBang", panel.gameObject).AddComponent<Button>());
        Set(panel, "m_menuButtons", buttons);
        return panel;
    }
}
