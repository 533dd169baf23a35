/*
 * Enables the DeathMenu on this object once the player's HealthAndShield reports dead, checking
 * every frame.
 */
using UnityEngine;

public class DeathListener : MonoBehaviour
{
    private HealthAndShield playerHealthAndShield;

    void Start()
    {
        playerHealthAndShield = GameObject.Find("Player").GetComponent<HealthAndShield>();

    }

    void Update()
    {
        if (playerHealthAndShield.dead)
            GetComponent<DeathMenu>().enabled = true;
    }
}
