/*
 * Cannon that fires one bullet, with a sound and launch effect, each time shotTimer passes
 * shotCooldown while it is enabled and in range.
 */
using UnityEngine;

public class NormalCannon: AimingFireArm 
{
    public GameObject cannonSound;
    public GameObject effect;
	
	
	protected override void Start()
    {
	    // A cannon whose parent is named TutTank waits 100 s between shots, others 2 s; the value
	    // is set before base.Start runs.
	    shotCooldown = transform.parent.gameObject.name == "TutTank" ? 100f : 2f;
        base.Start();
	}	
	
	protected override void Update () 
	{

	    base.Update();

	    if (CheckDisabled() || !inRange)
	        return;

	    shotTimer += Time.deltaTime;

	    if (shotTimer > shotCooldown)
	        FireOneShot();
	}

    void FireOneShot()
    {
        Instantiate(cannonSound);
        shotTimer = 0;
        Vector3 launchPos = launcherTransform.position;
        Instantiate(bullet, launchPos, transform.rotation);
        Instantiate(effect, launchPos, transform.rotation);
    }
	
}
