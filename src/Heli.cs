/*
 * Helicopter enemy that spawns a jump prompt once it is within trigger range. It flies back out
 * when the player gets close and returns once more than 15 units away.
 */
using UnityEngine;

public class Heli : Enemy {

    public float minKiteDistance;

    private bool kiting = false;
    private Animator anim;

    
    protected override void Start()
    {
        base.Start();
        // Overrides any inspector value for the trigger distance.
        minTriggerDistance = 8f;
        anim = GetComponent<Animator>();        
    }

    private void HandleAttack()
    {
        if (distanceFromPlayer < minTriggerDistance && !attackable)
        {
            attackable = true;
            attackEventInstance = Instantiate(attackEvent, transform.position + Vector3.up, Quaternion.identity) as GameObject;
            attackEventInstance.SetActive(true);

            // Set attack type to jump
            AttackEvent ae = attackEventInstance.GetComponent<AttackEvent>();
            ae.transform.parent = this.transform;
            ae.attackType = AttackType.Jump;
        }
    }

    private void HandleKiting()
    {
        if (!kiting && distanceFromPlayer < minKiteDistance)
        {
            kiting = true;
            anim.SetBool("Kiting", kiting);
            // Reverses and doubles its speed, so 1 becomes -2 and it moves right; leaving divides
            // by -2 to restore 1.
            speedPercent *= -2;

            GetComponentInChildren<TrailRenderer>().enabled = false;
            // attackable stays true while kiting, so no new prompt appears until it resets on
            // leaving.
            Destroy(attackEventInstance);
        }
        else if (kiting && distanceFromPlayer > 15)
        {
            attackable = false;
            kiting = false;
            anim.SetBool("Kiting", kiting);
            speedPercent /= -2;

            GetComponentInChildren<TrailRenderer>().enabled = true;
        }
    }

    protected override void Update()
    {
        base.Update();

        HandleAttack();

        HandleKiting();
    }
}
