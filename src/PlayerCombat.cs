using UnityEngine;

/// <summary>
/// Damage dealt to the player and who dealt it.
/// </summary>
public class DamageObject
{
    public int damage;
    public GameObject inflictor;

    public DamageObject(int damage, GameObject inflictor)
    {
        this.damage = damage;
        this.inflictor = inflictor;
    }
}

/// <summary>
/// The player's health. Each hit shows a combat text; at zero the player is dead, which starts the
/// continue countdown in UserInterfaceManager.
/// </summary>
public class PlayerCombat : MonoBehaviour
{
    public int health = 10;

    public void Hit(DamageObject damageObject)
    {
        if (health <= 0)
        {
            return;
        }
        health -= damageObject.damage;

        UserInterfaceManager ui = UserInterfaceManager.instance;
        if (ui.combatText && ui.randomStringsImage.Length > 0)
        {
            ui.combatText.sprite = ui.randomStringsImage[Random.Range(0, ui.randomStringsImage.Length)];
            ui.combatText.gameObject.SetActive(true);
            ui.StartCoroutine(ui.DisableCombatText());
        }

        if (health <= 0)
        {
            health = 0;
            ui.isPlayerDead = true;
        }
    }
}
