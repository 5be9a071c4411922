/*
 * Keeps this game object alive across scene loads once Start runs.
 */
using UnityEngine;

public class GVAllPluginsDonotDestroy : MonoBehaviour
{
    private void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
