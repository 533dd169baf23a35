/*
 * Fires one persistent beam instead of bullets. Awake creates the bullet prefab once as an
 * inactive child. Update turns it on while in range and not reloading. While the beam is on,
 * ManageBeam adds active seconds to currentShot and turns the beam off once firing is false.
 */
using UnityEngine;

public class PlasmaCannon: AimingFireArm 
{
	GameObject beamInstance;
	
	void Awake()
	{
			// launcherTransform must already be assigned when Awake runs, since the beam spawns at
			// it.
			beamInstance = Instantiate(bullet, launcherTransform.position, Quaternion.identity) as GameObject;
			beamInstance.transform.parent = transform;
			beamInstance.SetActive(false);
	}
	
	protected override void Start()
	{
		// Both are set before base.Start so the base class sees these values.
		clipSize = 1;
		reloadTimer = reloadCooldown;
		base.Start();
		
	}

    protected override void Update()
    {

        base.Update();

        if (CheckDisabled(beamInstance) || !inRange)
            return;
		
		if(!inRange || CheckReloading())
			return;
		
		if(!beamInstance.activeSelf)
		{	
			ShootBeam();
		}else
		{
			ManageBeam();
		}
	}
	
	
	void ShootBeam()
	{			
		beamInstance.SetActive(true); 
		firing = true;
	}
	
	void ManageBeam()
	{		
					
		currentShot += Time.deltaTime;
		HandleEmptyClip();				
		
		if(!firing)
			beamInstance.SetActive(false);
		
	}

}
