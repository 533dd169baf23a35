/*
 * Building that heals the player by healAmount when it dies, unless the player ran into it.
 */
using UnityEngine;

public class PowerLine : Building
{
    public float healAmount = 10f;
    private bool deathTriggered = true;

    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }

    protected override void Die()
    {
        // Healing happens after the base death steps have run.
        base.Die();

        if (deathTriggered)
        {
            playerTransform.gameObject.GetComponent<HealthAndShield>().AddHealth(healAmount);

        }
    }

    protected override void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag != "Player") return;
        // Contact costs both sides 20 and cancels the heal.
        deathTriggered = false;	// Free health, no thanks.
        col.SendMessage("AddDamage", 20);
        this.SendMessage("AddDamage", 20);
        base.OnTriggerEnter2D(col);
    }
}
