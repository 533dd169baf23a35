/*
 * Beam fired from its own transform at the player. Each OnEnable after the first spawns the beam
 * sound, rolls whether the beam hits, and activates the end effects. OnDisable removes the sound,
 * restores the player's animation speed, returns a Running or Slowed player to Walking, and hides
 * the effects. The first OnEnable, during instantiation, is skipped through newlySpawned.
 */
using UnityEngine;

public class PlasmaBeam: Beam
{
	public float hitChance = 1;
    private Transform playerTransform;

    GameObject beamSoundInstance;
    private bool newlySpawned = true;

	protected override void Awake()
	{
		// Set before base.Awake, so the beam starts where this instance sits.
		beamLauncher = transform;
		playerTransform = GameObject.Find("Player").transform;
		base.Awake();
	}

    protected override void Start()
    {
        base.Start();
    }


	protected override void Update ()
	{

	    base.Update();

	}

	void OnEnable()
	{
		// Instantiating the beam already active raises OnEnable once before PlasmaCannon hides it;
		// skipping that call keeps creation from playing sound or rolling a hit.
		if (newlySpawned)
		{
			newlySpawned = false;
			return;
		}

	    beamSoundInstance = Instantiate(beamSound) as GameObject;

		if(beamStartInstance)
		{
			CalculateHitChance();
			beamStartInstance.SetActive(true);
		}
		
		if(beamEndInstance)
		{
			beamEndInstance.SetActive(true);
		}


	}
	
	void OnDisable()
	{
		Destroy(beamSoundInstance);		

		
		if(playerTransform)
		{
			playerTransform.GetComponent<Animator>().speed = 1;
		}

        if(PlayerControl.playerState == PlayerState.Running || PlayerControl.playerState == PlayerState.Slowed)    
            PlayerControl.playerState = PlayerState.Walking;
		
		if(beamStartInstance)
			beamStartInstance.SetActive(false);
			
		if(beamEndInstance)
			beamEndInstance.SetActive(false);
		

	}


	void CalculateHitChance()
	{
		float randomHitChance = Random.Range(0f, 1f);
		// With the default hitChance of 1 the roll never exceeds it; on a miss, the beam is aimed
		// 50 units along the direction to the player, and the player is moved to the Default
		// layer.
		if(randomHitChance > hitChance)
		{
			playerTransform.gameObject.layer = LayerMask.NameToLayer("Default");
			
			Vector3 directionToPlayer = (playerTransform.position - beamLauncher.position);
			directionToPlayer = directionToPlayer.normalized;
			beamEndPos = beamLauncher.position + directionToPlayer * 50f;
		}
		else if (PlayerControl.playerState == PlayerState.Walking || PlayerControl.playerState == PlayerState.Running)
		{
			playerTransform.gameObject.layer = LayerMask.NameToLayer("Player");
            PlayerControl.playerState = PlayerState.Slowed;
			beamEndPos = playerTransform.position;
			playerTransform.GetComponent<Animator>().speed = .5f;	
			playerTransform.gameObject.SendMessage("AddDamage", 10, SendMessageOptions.DontRequireReceiver);	
			playerTransform.gameObject.SendMessage("QueDamage", SendMessageOptions.DontRequireReceiver);	
		}
	}
}
