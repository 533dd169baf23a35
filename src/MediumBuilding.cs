/*
 * Building that, when the player hits it while not attacking, keeps damaging both the player and
 * itself every frame until it dies.
 */
using UnityEngine;

public class MediumBuilding : Building
{
    public float damage = 20f;
    private bool inContact = false;
    private HealthAndShield health;

    protected override void Start()
    {
        health = GetComponent<HealthAndShield>();
        base.Start();
    }

    protected override void Update()
    {
        base.Update();

        if (inContact)
            HandleDamage();
    }

    protected override void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag != "Player") return;

        if (PlayerControl.playerState != PlayerState.Attacking)
            inContact = true;

        // The player is marked colliding even when attacking; the base then stops the building.
        PlayerControl.playerState = PlayerState.Colliding;
        base.OnTriggerEnter2D(col);
    }

    private void HandleDamage()
    {
        // With damage 20 the player loses 20 per second, about 0.33 per frame at 60 frames per
        // second, while the building loses 1 per second.
        playerTransform.SendMessage("AddDamage", Time.deltaTime * damage);
        health.AddDamage(Time.deltaTime);
    }

    protected override void Die()
    {
        inContact = false;
        base.Die();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
}
