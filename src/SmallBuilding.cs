/*
 * Building that, on player contact, sends 20 damage to both the player's collider and itself
 * before the base stops it and resets the multiplier.
 */
using UnityEngine;

public class SmallBuilding : Building
{
    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }

    protected override void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag != "Player") return;
        col.SendMessage("AddDamage", 20);
        this.SendMessage("AddDamage", 20);
        base.OnTriggerEnter2D(col);
    }

    protected override void Die()
    {
        base.Die();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }
}
