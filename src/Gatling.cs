/*
 * Rapid-fire AimingFireArm. After the base update, while it is enabled, in range and not
 * reloading, it adds up frame time and spawns a bullet each time shotTimer passes shotCooldown.
 */
using UnityEngine;

public class Gatling: AimingFireArm {

    protected override void Start()
    {
        base.Start();
    }
	
	
	protected override void Update () 
	{


	    base.Update();

	    if (CheckDisabled() || !inRange)
	        return;		
		
		if(!CheckReloading())
			Shoot();
		
	}

    void Shoot()
    {
        shotTimer += Time.deltaTime;

        // shotTimer resets to zero rather than subtracting the cooldown, so leftover time is
        // dropped; each bullet raises currentShot before HandleEmptyClip runs.
        if (shotTimer > shotCooldown)
        {
            currentShot++;
            shotTimer = 0;
            Instantiate(bullet, launcherTransform.position, transform.localRotation);
            HandleEmptyClip();
        }
    }


}
