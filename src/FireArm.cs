/*
 * Base weapon mounted on an enemy that measures its distance to the player each frame and sets
 * inRange. While in range, it advances a reload timer toward reloadCooldown. HandleEmptyClip
 * restarts the reload once currentShot reaches clipSize, and CheckDisabled reports whether the
 * parent's HealthAndShield is dead.
 */
using UnityEngine;

public class FireArm : MonoBehaviour
{
    // Bullet parameters
    public GameObject bullet;

    // Firearm paramenters
    public float shotCooldown = 0.7f;
    public float clipSize = 3f;
    public float reloadCooldown = 0f;
    public float range = 10f;
    public Transform launcherTransform;

    // Runtime vars
    [HideInInspector]
    public bool inRange = false;
    [HideInInspector]
    public bool disabled = false;
    
    protected Transform playerTransform;
    protected float shotTimer;
    protected float reloadTimer;
    protected float currentShot;
    protected bool firing = false;

    HealthAndShield enemyHS;
    float distanceFromPlayer;

    protected virtual void Start()
    {
        shotTimer = shotCooldown;
        playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
        // Requires a parent that has a HealthAndShield.
        enemyHS = transform.parent.GetComponent<HealthAndShield>();
    }

    protected virtual void Update()
    {
        // Sort range out
        if (playerTransform)
        {
            // If the player is gone, the last distance is kept; before any measurement it is 0,
            // which counts as in range.
            distanceFromPlayer = Vector3.Distance(playerTransform.position, this.transform.position);
        }

        if (distanceFromPlayer <= range)
        {
            inRange = true;
        }
        else
        {
            // A beam that is firing finishes its clip first.
            inRange = firing;
            // Out of range, the reload timer does not advance.
            return;
        }

        //Handle relaod
        if (CheckReloading())
        {
            // With the default reloadCooldown of 0, the weapon never counts as reloading.
            reloadTimer += Time.deltaTime;
        }
    }

    protected bool CheckReloading()
    {
        if (reloadTimer < reloadCooldown)
            return true;
        return false;
    }

    protected virtual void HandleEmptyClip()
    {
        if (currentShot >= clipSize)
        {
            // With clipSize 3, a third counted shot zeroes the count and the reload timer, so
            // reloading then lasts reloadCooldown seconds.
            currentShot = 0;
            reloadTimer = 0;
            firing = false;
        }
    }

    protected bool CheckDisabled()
    {
        if (enemyHS.dead)
        {
            return true;
        }
        return false;
    }

    protected bool CheckDisabled(GameObject go)
    {
        if (enemyHS.dead)
        {
            // This overload also destroys the given object when the parent is dead.
            if (go) Destroy(go);
            return true;
        }
        return false;
    }
}
