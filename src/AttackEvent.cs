/*
 * Shows a tap target whose sprite matches attackType and turns enough taps into a player action
 * against the enemy that parents it. Start picks the sprite; for Defend and Counter it also looks
 * up the player's Animator and the object named "Boss". Update asks GestureHandler.OnTouchOver
 * each frame and calls HandleAttack while it reports true. A successful tap sends messages to the
 * player, plays eventSound and destroys this object. An event nobody taps is destroyed after
 * deathTime seconds.
 */
using UnityEngine;

public class AttackEvent: MonoBehaviour
{
	/// <summary>
	/// Read in Start to choose the sprite, so setting it right after Instantiate, as Tank does, is
	/// still early enough.
	/// </summary>
	public AttackType attackType;
	
	protected bool mouseOnEvent;
	
	[HideInInspector]
	public bool triggered = false;
	
	public GameObject eventSound;
	
	/// <summary>
	/// Lifetime in seconds; Start schedules the destruction, so an untapped event removes itself.
	/// </summary>
	public float deathTime;
		
	public Sprite lightAttackSprite;
	public Sprite mediumAttackSprite;
	public Sprite heavyAttackSprite;
	public Sprite stompAttackSprite;
	public Sprite blockSprite;
	public Sprite counterSprite;
    public Sprite jumpSprite;
	
	/// <summary>
	/// boss, playerAnimator and bossAnim are assigned only for Defend or Counter, and only those
	/// branches of HandleAttack read them.
	/// </summary>
	GameObject boss;
	Animator playerAnimator;
	PlayerControl player;
	Animator bossAnim;
	
	protected virtual void Start()
	{
		Destroy(gameObject, deathTime);
		
		// The lookup is by name, so Start throws if no object called "Player" with a PlayerControl
		// exists.
		player = GameObject.Find("Player").GetComponent<PlayerControl>();
		
			switch(attackType)
			{
				case AttackType.LightAttack:
					GetComponent<SpriteRenderer>().sprite = lightAttackSprite;
					break;
				case AttackType.MediumAttack:
					GetComponent<SpriteRenderer>().sprite = mediumAttackSprite;
					break;
				case AttackType.HeavyAttack:
					GetComponent<SpriteRenderer>().sprite = heavyAttackSprite;
					break;
				case AttackType.Stomp:
					GetComponent<SpriteRenderer>().sprite = stompAttackSprite;
					break;
				case AttackType.Defend:
					playerAnimator = GameObject.Find("Player").GetComponent<Animator>();
					boss = GameObject.Find("Boss");
					GetComponent<SpriteRenderer>().sprite = blockSprite;
					break;
				case AttackType.Counter:
					playerAnimator = player.gameObject.GetComponent<Animator>();
					boss = GameObject.Find("Boss");
					// A Counter event makes the boss vulnerable as soon as it appears.
					boss.GetComponent<HealthAndShield>().invincible = false;
					bossAnim = boss.GetComponent<Animator>();
				    GetComponent<SpriteRenderer>().sprite = counterSprite;
					break;
				case AttackType.Jump:
					GetComponent<SpriteRenderer>().sprite = jumpSprite;
					break;
			}
	}

		
	void Update ()
	{		
			mouseOnEvent = GestureHandler.OnTouchOver(gameObject, 150f);			
			
			if(mouseOnEvent)
				HandleAttack();
			
	}
	
	void HandleAttack()
	{
		
		// Taps count only while the player is Walking, Running or AtBoss; a Slowed player, for
		// example, cannot trigger any event.
		if(PlayerControl.playerState != PlayerState.Walking && 
            PlayerControl.playerState != PlayerState.Running &&
            PlayerControl.playerState != PlayerState.AtBoss)
            return;

		switch(attackType)
		{
			// Tap thresholds differ by type: Light needs 1 tap, Medium 2, Heavy 3; two taps on a
			// HeavyAttack event do nothing, and the third sends Claw.
			case AttackType.LightAttack:
				if(GestureHandler.tapCount >= 1)
				{
					PlayerData.SetCurrentKills(PlayerData.GetCurrentKills() + 1);
				    player.SendMessage("AddPoints", 15);
                    player.SendMessage("AddEnergy", 12.5f);
					Instantiate(eventSound);
					// transform.parent is the spawning enemy, passed to the player as the target,
					// so an event must always be parented.
					player.SendMessage("Punch", transform.parent.gameObject);
					Destroy(gameObject);
					// The reset still runs because Destroy only takes effect at the end of the
					// frame.
					GestureHandler.tapCount = 0;
				}
				break;

			case AttackType.MediumAttack:
				if(GestureHandler.tapCount >= 2)
				{
					PlayerData.SetCurrentKills(PlayerData.GetCurrentKills() + 1);
				    player.SendMessage("AddPoints", 10);
                    player.SendMessage("AddEnergy", 12.5f);
					Instantiate(eventSound);
					player.SendMessage("Headbutt", transform.parent.gameObject);
					Destroy(gameObject);
					GestureHandler.tapCount = 0;
				}
				break;
				
			case AttackType.HeavyAttack:
				if(GestureHandler.tapCount >= 3)
				{
					PlayerData.SetCurrentKills(PlayerData.GetCurrentKills() + 1);
					Instantiate(eventSound);
					player.SendMessage("Claw", transform.parent.gameObject);
					Destroy(gameObject);
					GestureHandler.tapCount = 0;
					
				}
				break;
			
			case AttackType.Stomp:
				if(GestureHandler.tapCount >= 1)
				{
					PlayerData.SetCurrentKills(PlayerData.GetCurrentKills() + 1);
					Instantiate(eventSound);
				    player.SendMessage("Stomp");
					Destroy(gameObject);
					GestureHandler.tapCount = 0;
				}
				break;

            case AttackType.Jump:
                if (GestureHandler.tapCount >= 1)
                {
                    PlayerData.SetCurrentKills(PlayerData.GetCurrentKills() + 1);
                    Instantiate(eventSound);
                    player.SendMessage("Jump");
                    Destroy(gameObject);
                    GestureHandler.tapCount = 0;
                }
                break;
				
			// Defend adds no kill and leaves tapCount as it is; it makes the player invincible and
			// flags the parent BossFight.
			case AttackType.Defend:
				
				if(GestureHandler.tapCount >= 1)
				{
					Instantiate(eventSound);
					boss.SendMessage("MaxOutTimer");
					playerAnimator.SetTrigger("Defend");
					player.GetComponent<HealthAndShield>().invincible = true;
					transform.parent.GetComponent<BossFight>().playerDefending = true;
					Destroy(gameObject);
							
				}
				break;
				
			case AttackType.Counter:
				
				if(GestureHandler.tapCount >= 1)
				{
					Instantiate(eventSound);
					// Clears the invincibility that a Defend event gave the player.
					player.GetComponent<HealthAndShield>().invincible = false;					
					transform.parent.SendMessage("Reset");

					//set up chance for full counter
					float counterChance = Random.Range(0f, 1f);
					// A roll above 0.7 (30%) makes the boss block, except in the scene named
					// "Dublin Boss", which always takes the damage branch.
					if(counterChance > 0.7f && Application.loadedLevelName != "Dublin Boss")
					{
						bossAnim.SetTrigger("Defend");
						boss.GetComponent<HealthAndShield>().invincible = true;
						// The int overload of Random.Range excludes the upper bound, so this
						// yields 1, 2 or 3; here 2 sends Claw and 1 or 3 send Punch.
						int randomAttack = Random.Range(1,4);
						switch(randomAttack)
						{
							case 1: 
								player.SendMessage("Punch", transform.parent.gameObject);
								break;
							case 2:
								player.SendMessage("Claw", transform.parent.gameObject);
								break;
							case 3:
								player.SendMessage("Punch", transform.parent.gameObject);
								break;
						}
					}else
					{
						// The boss plays its Damage animation, and every roll sends Punch.
						bossAnim.SetTrigger("Damage");
						int randomAttack = Random.Range(1,4);
						switch(randomAttack)
						{
							case 1: 
								player.SendMessage("Punch", transform.parent.gameObject);
								break;
							case 2:
								player.SendMessage("Punch", transform.parent.gameObject);
								break;
							case 3:
								player.SendMessage("Punch", transform.parent.gameObject);
								break;
						}
					}
					Destroy(gameObject);
					
							
				}
				break;
				
			case AttackType.None:
				break;
		}		
	}
}
