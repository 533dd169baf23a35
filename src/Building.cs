/*
 * Base for buildings that scroll left at speedPercent of the scene speed. When the player comes
 * within distanceToTrigger, one attack prompt is spawned above the building, with a type chosen by
 * the building's tag. Touching a trigger stops the building. Die plays a sound, removes the
 * prompt, lets the wreck scroll away and destroys it after the death animation.
 */
using UnityEngine;

[RequireComponent(typeof(HealthAndShield))]
public class Building : MonoBehaviour
{
    public float distanceToTrigger = 10f;
    public GameObject attackEvent;
    public float speedPercent;
    public float animationLength;
    public GameObject soundEffect;
    protected Transform playerTransform;
    protected GameObject attackEventInstance;
    /// <summary>
    /// Set once the prompt is spawned and never cleared, so each building spawns at most one
    /// prompt.
    /// </summary>
    private bool qteActive;
    protected Animator anim;
    protected HealthAndShield buildingHS;

    protected virtual void Start()
    {
        playerTransform = GameObject.Find("Player").transform;
        anim = GetComponent<Animator>();

        //Get rid of parents
        transform.parent = null;
        buildingHS = GetComponent<HealthAndShield>();
    }

    protected virtual void Update()
    {
        //Spawn attack event if in range
        if (!playerTransform) return;

        float distance = Vector3.Distance(playerTransform.position, transform.position);
        if (distance < distanceToTrigger && !qteActive)
        {
            attackEventInstance = Instantiate(attackEvent, transform.position + Vector3.up, Quaternion.identity) as GameObject;
            attackEventInstance.SetActive(true);

            // Set attack type based on building tag
            AttackEvent ae = attackEventInstance.GetComponent<AttackEvent>();
            ae.transform.parent = this.transform;
            // Any other tag keeps the prompt's default attack type.
            switch (this.gameObject.tag)
            {
                case "Small Building":
                    ae.attackType = AttackType.LightAttack;
                    break;
                case "Medium Building":
                    ae.attackType = AttackType.MediumAttack;
                    break;
                case "PowerLines":
                    ae.attackType = AttackType.HeavyAttack;
                    break;
                case "Large Building":
                    ae.attackType = AttackType.HeavyAttack;
                    break;
            }

            qteActive = true;
        }

        //Move left with scene
        float finalSpeed = GlobalSettings.scrollSpeed * speedPercent;
        transform.position += Vector3.left * finalSpeed * Time.deltaTime;
    }

    protected virtual void OnTriggerEnter2D(Collider2D col)
    {
        // Any trigger contact halts the building and sends ResetMultiplier to whatever touched it.
        speedPercent = 0f;
        col.gameObject.SendMessage("ResetMultiplier");
    }

    protected virtual void Die()
    {
        Instantiate(soundEffect);
        Destroy(attackEventInstance);
        speedPercent = 1;
        anim.SetTrigger("Dead");
        collider2D.enabled = false;
        Destroy(this.gameObject, animationLength);
    }

    protected virtual void OnDestroy()
    {
        // A destroyed building releases the player from the colliding state.
        if (PlayerControl.playerState == PlayerState.Colliding)
            PlayerControl.playerState = PlayerState.Walking;
    }
}
