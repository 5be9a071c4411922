// The vehicle, level and gameplay scenes: wiring only, as in Scenes.cs.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// VehicleCount sizes every per-vehicle array below, and LevelCount sizes every per-level array
    /// in both LevelSelection and GamePlay, so index i means the same level in both. LevelSelection
    /// needs LevelCount to be a multiple of 5. With 17, i = 15 would write levelGroups[3] into an
    /// array of length 3.
    /// </summary>
    public const int VehicleCount = 3, LevelCount = 15;

    /// <summary>
    /// Builds the vehicle shop under one Vehicles root whose VehicleManager receives every object
    /// and button it drives. Each vehicle gets a model object, and a specification panel with a
    /// speed label and a clickable portrait.
    /// </summary>
    static void VehicleSelection()
    {
        GameObject root = Obj("Vehicles");
        VehicleManager vehicles = root.AddComponent<VehicleManager>();
        // Each Sound call adds a new AudioSource, so the click and coin sounds get two separate
        // sources on the same root.
        vehicles.button_Click = Sound(root);
        vehicles.coin_Adding_Sound = Sound(root);
        vehicles.playerCamera = Obj("VehicleCamera", root);
        UICharSelection selection = Obj("CharSelection", root).AddComponent<UICharSelection>();
        vehicles.players = new GameObject[VehicleCount];
        vehicles.playersSpecification = new GameObject[VehicleCount];
        // The price list is written out with three entries, so it must be kept in step with
        // VehicleCount by hand; vehicle 0 costs nothing.
        vehicles.playersPrice = new[] { 0, 1000, 3000 };
        for (int i = 0; i < VehicleCount; i++)
        {
            vehicles.players[i] = Obj("Vehicle" + i, root);
            vehicles.playersSpecification[i] = Obj("Specification" + i, root);
            // The speed grows by 20 per vehicle: i = 0, 1, 2 gives 60, 80 and 100 km/h.
            Label("Speed", vehicles.playersSpecification[i], (60 + 20 * i) + " km/h");
            UICharSelectionPortrait portrait = Obj("Portrait", vehicles.playersSpecification[i]).AddComponent<UICharSelectionPortrait>();
            // The portrait points at the vehicle's model object, and its own Button calls the
            // portrait's OnClick.
            portrait.PlayerPrefab = vehicles.players[i];
            portrait.gameObject.AddComponent<Button>().onClick.AddListener(portrait.OnClick);
        }
        vehicles.playerCash = Label("Cash", root);
        vehicles.playerPrice = Label("Price", root);
        vehicles.rightBTN = Btn("Right", root, vehicles.Right).gameObject;
        // Left is the only shop arrow built inactive (the extra false); Right and Buy start
        // active, and all three reach the manager as GameObjects.
        vehicles.leftBTN = Btn("Left", root, vehicles.Left, false).gameObject;
        vehicles.buyBTN = Btn("Buy", root, vehicles.Buy_Character).gameObject;
        Btn("Next", root, vehicles.Next_Level);
        Btn("Back", root, vehicles.BackButton);
        // freeCashBTN keeps the Button component itself, unlike the arrows and Buy, which keep
        // their GameObjects.
        vehicles.freeCashBTN = Btn("FreeCash", root, vehicles.FreeCash);
        Btn("CashBundles", root, vehicles.Open_Cash_Bundle);
        Btn("UnlockGame", root, vehicles.Unlock_All_Games);
        // A billing button for the unlock-all-vehicles product: success calls
        // Buy_Vehicle_With_INAP(4), and failure calls On_Purchase_Fail.
        vehicles.unlock_All_Vehicles_BTN = Purchase("UnlockVehicles", root, "unlock_all_vehicles", () => vehicles.Buy_Vehicle_With_INAP(4), vehicles.On_Purchase_Fail).gameObject;
        vehicles.loading = Obj("Loading", root, false);

        // One hidden dialogue is assigned to both insufficientCash and inSufficient_Cash_Dialogue,
        // so the two fields name the same object. Its close button hands the dialogue to
        // Disable_GameObject.
        vehicles.insufficientCash = vehicles.inSufficient_Cash_Dialogue = Dialogue("InsufficientCashDialogue", root, vehicles.Disable_GameObject);
        Btn("WatchForCash", vehicles.insufficientCash, vehicles.Show_One_Rewarded_Video);
        vehicles.watch_Confirmation_Simple = Dialogue("WatchVideoDialogue", root, vehicles.Disable_GameObject);
        Btn("Watch", vehicles.watch_Confirmation_Simple, vehicles.Show_One_Rewarded_Video);
        // WatchVideo on the root only opens the confirmation; the video starts from the Watch
        // button inside it.
        Btn("WatchVideo", root, () => vehicles.Enable_GameObject(vehicles.watch_Confirmation_Simple));
        // The offers dialogue is held only in this local; the Offers button's closure captures it
        // to open it later.
        GameObject offers = Dialogue("OffersDialogue", root, vehicles.Disable_GameObject);
        // Offer buttons 1 to 3 each set their number on the manager before showing the video.
        OfferButtons(offers, vehicles.Set_Rewarded_Video_Num, vehicles.Show_More_Rewarded_Video);
        Btn("Offers", root, () => vehicles.Enable_GameObject(offers));
        vehicles.awardedDialogue = Dialogue("AwardedDialogue", root, vehicles.Disable_GameObject);
        vehicles.rewardedCash = Label("AwardedCash", vehicles.awardedDialogue);
    }

    /// <summary>
    /// Builds the level grid as pages of five buttons, each with lock, video and outline children.
    /// It also builds a separate Kit root carrying the event system, scene loader, fader, sound
    /// player and one level item.
    /// </summary>
    static void LevelSelection()
    {
        GameObject root = Obj("Levels");
        LevelManager levels = root.AddComponent<LevelManager>();
        levels.button_Click = Sound(root);
        levels.coin_Adding_Sound = Sound(root);
        levels.levelGroups = new GameObject[LevelCount / 5];
        levels.levelBTN = new GameObject[LevelCount];
        levels.selectionOutLine = new GameObject[LevelCount];
        for (int i = 0; i < LevelCount; i++)
        {
            // Copies i so each button's closure keeps its own level; the for variable is shared by
            // all iterations, so capturing i would give every button the final value 15.
            int level = i;
            // A new page starts at every multiple of 5: i = 0 makes Page0 (active), i = 5 makes
            // Page1 and i = 10 makes Page2 (both inactive). The page must exist before the button
            // below is parented to levelGroups[i / 5].
            if (i % 5 == 0) levels.levelGroups[i / 5] = Obj("Page" + i / 5, root, i == 0);
            GameObject button = levels.levelBTN[i] = Btn("Level" + i, levels.levelGroups[i / 5], () => levels.Level_Selected(level)).gameObject;
            Obj("Lock" + i, button);
            // The video button sits inside the level button and unlocks that same level through a
            // rewarded video.
            Btn("Video" + i, button, () => levels.Unlock_Custome_Rewarded_Video(level));
            levels.selectionOutLine[i] = Obj("Outline" + i, button);
        }
        levels.rightArrow = Btn("Right", root, levels.Right).gameObject;
        levels.leftArrow = Btn("Left", root, levels.Left).gameObject;
        levels.next_Button = Btn("Next", root, levels.Next_Scene).gameObject;
        Btn("Back", root, levels.BackButton);
        Btn("UnlockGame", root, levels.Unlock_All_Games);
        // Billing success calls Buy_Level_With_INAP(5), and failure calls On_Purchase_Fail.
        levels.unlock_All_Level_BTN = Purchase("UnlockLevels", root, "unlock_all_levels", () => levels.Buy_Level_With_INAP(5), levels.On_Purchase_Fail).gameObject;
        levels.playerCashText = Label("Cash", root);
        levels.loading = Obj("Loading", root, false);

        levels.confirmation_Watch_Video_Dialogue = Dialogue("UnlockLevelDialogue", root, levels.Disable_GameObject);
        Btn("WatchToUnlock", levels.confirmation_Watch_Video_Dialogue, levels.Unlock_Level_Rewarded_Video);
        // UnlockLevel only opens the confirmation; WatchToUnlock inside it starts the video.
        levels.unlock_One_Level_BTN = Btn("UnlockLevel", root, () => levels.Enable_GameObject(levels.confirmation_Watch_Video_Dialogue)).gameObject;
        levels.awarded_Dialogue = Dialogue("LevelUnlockedDialogue", root, levels.Disable_GameObject);
        levels.watch_Video_Confirmation_Simple = Dialogue("WatchVideoDialogue", root, levels.Disable_GameObject);
        Btn("Watch", levels.watch_Video_Confirmation_Simple, levels.Show_One_Rewarded_Video);
        Btn("WatchVideo", root, () => levels.Enable_GameObject(levels.watch_Video_Confirmation_Simple));
        levels.awardedDialogue = Dialogue("AwardedDialogue", root, levels.Disable_GameObject);

        // Kit is a second root, outside Levels, and holds the only EventSystem that any builder
        // here adds.
        GameObject kit = Obj("Kit");
        kit.AddComponent<EventSystem>();
        kit.AddComponent<UISceneLoader>();
        GameObject fader = Obj("Fader", kit);
        // UIFader gets the Image on its own object, which is then disabled so the fader starts
        // with nothing drawn.
        fader.AddComponent<UIFader>().img = fader.AddComponent<Image>();
        fader.GetComponent<Image>().enabled = false;
        GlobalAudioPlayer audioPlayer = kit.AddComponent<GlobalAudioPlayer>();
        audioPlayer.audioSource = Sound(kit);
        // PlaySFX matches clip names exactly, so these names must equal the item's SFX strings
        // below; a name with no match plays nothing.
        audioPlayer.clips = new[] { new AudioClip { name = "ButtonSelect" }, new AudioClip { name = "ButtonPress" } };
        UILevelItem item = Obj("LevelItem", kit).AddComponent<UILevelItem>();
        // The level item carries fixed data naming GamePlay as the scene to load.
        item.levelData = new LevelData { levelId = 2, levelTitle = "Level 3", sceneToLoad = "GamePlay" };
        item.SFXOnButtonSelect = "ButtonSelect";
        item.SFXOnButtonPress = "ButtonPress";
    }

    /// <summary>
    /// Builds gameplay: LevelInit with the camera and HUD canvas prefabs, and GameManager with
    /// per-level data and inactive player prefabs. It also builds the UI canvas with its dialogues,
    /// the cut-scene manager with a script per level, and one enemy.
    /// </summary>
    static void GamePlay()
    {
        LevelInit init = Obj("LevelInit").AddComponent<LevelInit>();
        // LevelInit instantiates both prefabs in Awake, so they must be assigned here before the
        // scene wakes.
        init.cameraPrefab = Engine.Prefab(Obj("Camera"));
        init.cameraPrefab.AddComponent<CameraFollow>();
        init.uiCanvasPrefab = Engine.Prefab(Obj("KitCanvas"));
        // The HUD, its nine kit slots and the inactive CombatText image live inside the canvas
        // prefab, so every instance carries them.
        GameObject hud = Obj("HUD", init.uiCanvasPrefab);
        for (int i = 0; i < 9; i++) Obj("Kit" + i, hud);
        Obj("CombatText", hud, false).AddComponent<Image>();

        GameManager game = Obj("Game").AddComponent<GameManager>();
        // Links GameManager to the LevelInit that holds the created camera and canvas instances.
        game.resourceInitializedScript = init;
        game.levels = new GameObject[LevelCount];
        game.cameraStats = new CameraStats[LevelCount];
        game.isObjectFallingLevel = new bool[LevelCount];
        game.playerSpawnPoints = new Transform[LevelCount];
        game.finishCash = new int[LevelCount];
        game.levelEneimes = new int[LevelCount];
        for (int i = 0; i < LevelCount; i++)
        {
            game.levels[i] = Engine.Prefab(Obj("Level" + i));
            // Camera bounds widen with the level: level 0 gets -5 to 20, and level 14 gets -19 to
            // 90.
            game.cameraStats[i] = new CameraStats { levelName = "Level" + i, minLeft = -5 - i, maxRight = 20 + 5 * i };
            // Every third level counts as a falling-object level: 2, 5, 8, 11 and 14.
            game.isObjectFallingLevel[i] = i % 3 == 2;
            game.playerSpawnPoints[i] = Obj("Spawn" + i, game.gameObject).transform;
            // Spawns step 2 units along x, so level 3 spawns at (6, 1, 0).
            game.playerSpawnPoints[i].position = new Vector3(2 * i, 1, 0);
            // Finish cash is 100 per level number: level 0 pays 100, and level 14 pays 1500.
            game.finishCash[i] = 100 * (i + 1);
            // Enemy counts run from 3 on level 0 to 17 on level 14.
            game.levelEneimes[i] = 3 + i;
        }
        game.players = new GameObject[VehicleCount];
        for (int v = 0; v < VehicleCount; v++)
        {
            // Players have no parent and start inactive. The Player tag is what CameraFollow and
            // Host's hit command look up.
            GameObject player = game.players[v] = Obj("Player" + v, null, false);
            player.tag = "Player";
            player.AddComponent<PlayerCombat>();
            Obj("Model", player);
            Obj("Weapon", player);
            PropsSpawner spawner = Obj("Props", player).AddComponent<PropsSpawner>();
            spawner.numberOFObjects = 3;
            spawner.spawnerParent = Obj("PropPoints", spawner.gameObject).transform;
            // Eight spawn points, 3 units apart at height 12: x = 0, 3, ..., 21.
            for (int p = 0; p < 8; p++) Obj("Point" + p, spawner.spawnerParent.gameObject).transform.position = new Vector3(3 * p, 12, 0);
            spawner.differentProps = new GameObject[6];
            for (int k = 0; k < 6; k++)
            {
                GameObject prop = spawner.differentProps[k] = Obj("Prop" + k, spawner.gameObject, false);
                prop.AddComponent<Rigidbody>();
                // Each of the six inactive props gets a Rigidbody and a collision handler whose
                // broken version is its own prefab.
                prop.AddComponent<PropsCollisionHandler>().destroyedObject = Engine.Prefab(Obj("BrokenProp" + k));
            }
        }

        GameObject canvas = Obj("Canvas");
        UserInterfaceManager ui = canvas.AddComponent<UserInterfaceManager>();
        ui.myCanvas = canvas;
        ui.buttonClickSound = Sound(canvas);
        ui.countDownTime = 10;
        // PlayerCombat.Hit picks one of these with Random.Range(0, Length), whose integer upper
        // bound is exclusive, so indices 0 to 2.
        ui.randomStringsImage = new[] { Art("Boom"), Art("Pow"), Art("Wham") };
        ui.creditsText = Label("Credits", canvas);
        ui.pauseBTN = Btn("Pause", canvas, ui.Pause).gameObject;
        ui.loading = Obj("Loading", canvas, false);
        ui.levelCompleteDialogue = Obj("LevelCompleteDialogue", canvas, false);
        ui.playerCash_Text = Label("Cash", ui.levelCompleteDialogue);
        ui.totalMedalCollected_Text = Label("Medals", ui.levelCompleteDialogue);
        ui.totalEnemiesBeated_Text = Label("Enemies", ui.levelCompleteDialogue);
        Btn("Next", ui.levelCompleteDialogue, ui.Next);
        // Restart in the complete dialogue calls the same handler as FailRestart in the fail
        // dialogue.
        Btn("Restart", ui.levelCompleteDialogue, ui.Restart_Level_Fail);
        Btn("MainMenu", ui.levelCompleteDialogue, ui.MainMenu);
        ui.levelfailDialogue = Obj("LevelFailDialogue", canvas, false);
        Btn("FailRestart", ui.levelfailDialogue, ui.Restart_Level_Fail);
        Btn("FailMainMenu", ui.levelfailDialogue, ui.MainMenu);
        ui.pauseDialogue = Obj("PauseDialogue", canvas, false);
        Btn("Resume", ui.pauseDialogue, ui.Resume);
        Btn("PauseMainMenu", ui.pauseDialogue, ui.MainMenu);
        ui.countDownDialogue = Obj("CountDownDialogue", canvas, false);
        ui.countDownText = Label("CountDown", ui.countDownDialogue);
        Btn("Continue", ui.countDownDialogue, ui.ContinueWithCredits);
        ui.buyCreditsDialogue = Obj("BuyCreditsDialogue", canvas, false);
        Purchase("BuyCredits", ui.buyCreditsDialogue, "credits_4", ui.OnPurchaseSuccessful_Credits, ui.OnPurchaseFail_Credits);
        // NoCredits runs the manager's handler first, then hides the dialogue itself.
        Btn("NoCredits", ui.buyCreditsDialogue, () => { ui.NoCredits(); ui.buyCreditsDialogue.SetActive(false); });
        ui.rewardedDialogue = Obj("RewardedDialogue", canvas, false);
        ui.rewardedCreditsText = Label("RewardedCredits", ui.rewardedDialogue, "4 Credits");

        // CutSceneManager shares the canvas object with UserInterfaceManager.
        CutSceneManager cutScenes = canvas.AddComponent<CutSceneManager>();
        cutScenes.typingSound = Sound(canvas);
        cutScenes.typerClip = new AudioClip { name = "Typing" };
        cutScenes.tikTik_Speed = 0.05f;
        cutScenes.firstLevelStarting_String = "The city fell in one night.";
        cutScenes.paulLastWords = "This is not the end.";
        cutScenes.destroyCity_Sprite = Art("DestroyedCity");
        cutScenes.threeRegion_Sprite = Art("ThreeRegions");
        cutScenes.player_Sprite = new[] { Art("Driver0"), Art("Driver1"), Art("Driver2") };
        GameObject panel = Obj("CutScenePanel", canvas);
        cutScenes.firstLevelStoryParent = Obj("Story", panel, false);
        cutScenes.firstLevelStory_Text = Label("StoryText", Obj("StoryBox", cutScenes.firstLevelStoryParent));
        cutScenes.firstLevelCity_Image = Obj("City", cutScenes.firstLevelStoryParent, false).AddComponent<Image>();
        cutScenes.playerParent = Obj("Talk", panel, false);
        cutScenes.player_Boss_Image = Obj("Speaker", cutScenes.playerParent).AddComponent<Image>();
        cutScenes.player_Boss_Conversation_Text = Label("TalkText", cutScenes.playerParent);
        var scenes = new CutSceneManager.CutScene[LevelCount];
        // One cut scene per level, named after it, with all flags false until set below.
        for (int i = 0; i < LevelCount; i++) scenes[i] = new CutSceneManager.CutScene { name = "Level" + i };
        // Level 0 is the only first-level scene, and has only the player's line.
        scenes[0].isFirstLevel = scenes[0].isPlayerConversation = true;
        scenes[0].playerConversation_String = "I will take it back.";
        foreach (int i in new[] { 1, 3, 5, 7, 9, 11, 14 })
        {
            scenes[i].isPlayerConversation = scenes[i].isBossConversation = true;
            // The player speaks first where i % 4 == 1 (levels 1, 5 and 9); on 3, 7, 11 and 14 the
            // boss does. isBossFirst is always the negation, so exactly one speaker opens.
            scenes[i].isPlayerFirst = i % 4 == 1;
            scenes[i].isBossFirst = !scenes[i].isPlayerFirst;
            scenes[i].playerConversation_String = "Out of my way.";
            scenes[i].bossConversation_String = "You will not pass.";
            scenes[i].mainBoss_Sprite = Art("Boss" + i);
        }
        // cutSceneProperties is private, so it is written through reflection.
        Set(cutScenes, "cutSceneProperties", scenes);

        EnemyDeadGifts enemy = Obj("Enemy").AddComponent<EnemyDeadGifts>();
        enemy.transform.position = new Vector3(10, 1, 0);
        // Host's gift command calls InstantiateGift on this enemy, and the gift prefab carries a
        // Rigidbody.
        enemy.item = Engine.Prefab(Obj("Gift"));
        enemy.item.AddComponent<Rigidbody>();
    }
}
