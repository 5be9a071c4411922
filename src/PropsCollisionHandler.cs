/*
 * On the first collision after being enabled, a prop deals 3 damage to a Player-tagged collider,
 * hides itself and spawns destroyedObject at its position. OnEnable rearms it for reuse.
 */
using UnityEngine;

public class PropsCollisionHandler : MonoBehaviour
{
    public GameObject destroyedObject;
    bool once;

    void OnEnable()
    {
        once = false;
    }
    void OnCollisionEnter(Collision other)
    {
        if (!once)
        {
            if (other.gameObject.tag == "Player")
            {
                other.gameObject.GetComponent<PlayerCombat>().Hit(new DamageObject(3, gameObject));
            }
            gameObject.SetActive(false);
            Instantiate(destroyedObject, transform.position, Quaternion.Euler(-90, 0, 0));
            once = true;

        }
    }
}
