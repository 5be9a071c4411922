using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets up one gameplay session from saved choices: instantiates the chosen level, places the
/// chosen vehicle at that level's spawn point and clamps the camera to that level's limits.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    [Header("Resources Initialized Refrence")]
    public LevelInit resourceInitializedScript;

    [Header("-----------------------------------------")]
    [Header("RunTime Refrence To Camera Follow Script")]
    public CameraFollow cameraFollow;

    [Header("-----------------------------------------")]
    [SerializeField]

    [Header("Camera Settings For Each Level")]
    public CameraStats[] cameraStats;

    [Header("-----------------------------------------")]
    [Header("Levels Information")]
    //  All the levels gameObject with there scene names
    public GameObject[] levels;
    /// <summary>
    /// Indexed by level number, like levels, playerSpawnPoints and cameraStats, so all of them need
    /// an entry for every selectable level.
    /// </summary>
    public bool[] isObjectFallingLevel;
    public GameObject activeLevel;
    //For GUI use Purpose
    public int selectedLevelNumber;

    [Header("-----------------------------------------")]
    [Header("PlayerInformation")]
    //  All The player Gameobject Information
    public GameObject[] players;
    public Transform[] playerSpawnPoints;
    public GameObject activePlayer;

    [Header("Set On RunTime")]
    //  Refrence To place the coins and ovstacles
    public PropsSpawner propSpawner;
    public int totalMedalsCollected;

    [Header("Player Finish Cash")]
    //  Player Finish Laps Cash
    public int[] finishCash;

    [Header("For ReadOnly (Total Enemies of Each Level)")]
    public int[] levelEneimes;

    [Header("-----------------------------------------")]
    [Header("Use Test Mode")]
    //  For Test Mode
    public bool testMode;
    public int testLevelNum;

    //  Singleton saving the instance of game manager
    void Singleton()
    {
        // A second copy destroys its own GameObject, but Start still runs on in that frame and
        // builds a level and player too.
        if (instance != this && instance != null)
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
        // Order matters: PlayerInitialization and CameraSettingsForLevel read selectedLevelNumber,
        // which LevelInitialization sets.
        Singleton();

        //  Load and Initialize the levels and its player
        LevelInitialization();
        PlayerInitialization();

        CameraSettingsForLevel();
    }

    void LevelInitialization()
    {
        //  Use test mode select testlevel num
        //  If testMode On
        if (testMode)
        {
            selectedLevelNumber = testLevelNum;
            // Test mode always drops objects, whatever isObjectFallingLevel says; first drop after
            // 3 s, then every 8 s.
            InvokeRepeating("StartObjectFallingAbovePlayer", 3.0f, 8.0f);

        }

        //  If TestMode off
        else if (!testMode)
        {
            // Defaults to 0 when nothing is saved, so a fresh install loads the first level.
            selectedLevelNumber = PlayerPrefs.GetInt("LevelSelected");
        }

        //    If level has object falling 
        if (isObjectFallingLevel[selectedLevelNumber] && !testMode)
        {
            InvokeRepeating("StartObjectFallingAbovePlayer", 3.0f, 8.0f);
        }


        //  Instantiate  the current active level
        activeLevel = Instantiate(levels[selectedLevelNumber]);
        activeLevel.SetActive(true);
    }

    void PlayerInitialization()
    {
        if (testMode)
        {
            //  Initialize the GameObjects of active player
            activePlayer = players[0];
        }

        else
        {
            // The saved vehicle index must be within players, or this throws and the player is
            // never placed.
            activePlayer = players[PlayerPrefs.GetInt("SelectedPlayer")];
        }

        //  Loading the refrence to prop spawner
        propSpawner = activePlayer.transform.GetChild(2).GetComponent<PropsSpawner>();

        //  Placing the player at right location on map
        activePlayer.transform.position = playerSpawnPoints[selectedLevelNumber].position;
        activePlayer.SetActive(true);

    }

    void CameraSettingsForLevel()
    {


        if (!cameraFollow)
        {
            // Falls back to the camera created by LevelInit when no CameraFollow was assigned in
            // the Inspector.
            cameraFollow = resourceInitializedScript.cameraInstance.GetComponent<CameraFollow>();
        }

        if (cameraFollow)
        {
            cameraFollow.MinLeft = cameraStats[selectedLevelNumber].minLeft;
            cameraFollow.MaxRight = cameraStats[selectedLevelNumber].maxRight;
        }


    }



    void StartObjectFallingAbovePlayer()
    {
        // Checked on every repeat, so drops stop quietly if the player or spawner has been
        // destroyed.
        if (activePlayer && propSpawner)
        {
            propSpawner.Spawn_Random_Objects_Above_Player();
        }
    }


}
