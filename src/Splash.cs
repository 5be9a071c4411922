/*
 * Sets a high target frame rate, then loads MainMenu after nextSceneTime seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour
{
    public int nextSceneTime;
    WaitForSeconds wFS;

    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 300;
        wFS = new WaitForSeconds(nextSceneTime);
        Invoke("LoadScene", nextSceneTime);
    }

    void LoadScene()
    {
        SceneManager.LoadScene("MainMenu");
    }

}
