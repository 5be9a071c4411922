/*
 * Returns to MainMenu after destroying the object tagged Menu, and shows the loading screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class TrainingRoom : MonoBehaviour {

    public GameObject loading;

    public void BackToMainMenu()
    {
        Destroy(GameObject.FindGameObjectWithTag("Menu"));
        SceneManager.LoadScene("MainMenu");
        loading.SetActive(true);
    }
}
