/*
 * Missile that hangs from a carrier on a DistanceJoint2D until the player is within 12 units, then
 * detaches and falls under gravity. Near the ground it switches to its firing sprite, stops
 * falling and is pushed left every physics step. Touching the player deals damage, spawns sound
 * and effect, and destroys it.
 */
using UnityEngine;

public class JetMissile : MonoBehaviour {

    public GameObject explosionSound;
    public GameObject effect;
    public Sprite firingSprite;
    public float damage;
    public GameObject missileSound;
    public float minDistanceFromGround;

    private DistanceJoint2D joint;
    private Transform playerTransform;
    private Transform groundTransform;
    private SpriteRenderer spriteRenderer;

    // Use this for initialization
    protected virtual void Start()
    {
        joint = GetComponent<DistanceJoint2D>();
        playerTransform = GameObject.Find("Player").transform;
        groundTransform = GameObject.Find("Ground").transform;
        spriteRenderer= GetComponent<SpriteRenderer>();
    }

    private void CheckDistanceFromPlayer()
    {
        // With the large default, a missing player never releases the missile.
        float distance = 1000f;
        if (playerTransform)
            distance = Vector3.Distance(transform.position, playerTransform.position);

        if (distance > 12) return;

        // Clearing the parent also switches FixedUpdate to the ground check on later steps.
        transform.parent = null;
        rigidbody2D.gravityScale = 2f;
        GameObject gObj = Instantiate(missileSound) as GameObject;
        gObj.transform.parent = this.transform;
        Destroy(joint);
    }

    protected bool CheckDistanceFromGround()
    {
       // This is straight-line distance to the Ground object's position, not height above its
       // surface.
       float distance = Vector3.Distance(transform.position, groundTransform.position);
        if (distance > minDistanceFromGround)    
            return false;
        return true;
    }

    void FixedUpdate()
    {
        if (transform.parent)
        {
            CheckDistanceFromPlayer();
        }
        else if(CheckDistanceFromGround())
        {
            spriteRenderer.sprite = firingSprite;
            rigidbody2D.gravityScale = 0f;
            // Force is added every physics step, so the missile keeps speeding up leftward.
            rigidbody2D.AddForce(-Vector2.right * 50f);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag != "Player") return;
        col.gameObject.SendMessage("AddDamage",damage);
        col.gameObject.SendMessage("QueDamage");
        Instantiate(explosionSound);
        Instantiate(effect,transform.position,Quaternion.identity);
        Destroy(this.gameObject);
    }
}
