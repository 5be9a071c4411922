using UnityEngine;

/// <summary>
/// Creates the level's camera and the kit UI canvas from their prefabs as the scene wakes, so that
/// GameManager and UserInterfaceManager can reach them in Start.
/// </summary>
public class LevelInit : MonoBehaviour
{
    public GameObject cameraPrefab;
    public GameObject uiCanvasPrefab;

    [HideInInspector]
    public GameObject cameraInstance;
    [HideInInspector]
    public GameObject uiCanvasInstance;

    void Awake()
    {
        cameraInstance = Instantiate(cameraPrefab);
        uiCanvasInstance = Instantiate(uiCanvasPrefab);
    }
}
