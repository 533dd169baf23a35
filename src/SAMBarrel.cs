/*
 * Launcher that, while in range, turns toward -30 degrees and releases its missiles one by one, at
 * most one per 0.75 seconds.
 */
using UnityEngine;

public class SAMBarrel : FireArm {

    public SAMMissile[] missiles;

    protected override void Start()
    {
        base.Start();
        shotCooldown = 0.75f;
        // One shot per missile in the array.
        clipSize = missiles.Length;
    }

    protected override void Update()
    {
        base.Update();

        if (inRange)
        {
            // The shot timer runs only in range. Below, a z angle between 335 and 360, that is
            // less than 25 degrees turned, blocks firing.
            shotTimer += Time.deltaTime;
            //Slowly rotate until rotation is -30
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(0, 0, -30), Time.deltaTime);

            //Stop invincibilty fail
            if (this.transform.rotation.eulerAngles.z > 335) return;

            //Fire off the missiles

            if (currentShot < missiles.Length && shotTimer > shotCooldown)
            {
                shotTimer = 0f;
                // Arming and unparenting the missile lets it leave the barrel; currentShot indexes
                // the array.
                missiles[(int)currentShot].armed = true;
                missiles[(int)currentShot].transform.parent = null;
                currentShot++;
            }
            
        }
    }
}
