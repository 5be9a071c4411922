using UnityEngine;

/// <summary>
/// Keeps the camera's x on the player's, within MinLeft and MaxRight.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public float MinLeft;
    public float MaxRight;

    void LateUpdate()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player)
        {
            Vector3 position = transform.position;
            position.x = Mathf.Clamp(player.transform.position.x, MinLeft, MaxRight);
            transform.position = position;
        }
    }
}
