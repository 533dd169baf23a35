/*
 * Tracks health plus a shield that absorbs damage first. Each hit drains the shield, spills any
 * excess into health and restarts the regen wait. Update regenerates the shield only after that
 * wait passes with no further hits. At zero health the object is marked dead and sent a Die
 * message, which another component on it must handle.
 */
using UnityEngine;

public class HealthAndShield : MonoBehaviour {
	public float maxHealth = 100;
	[HideInInspector]
	public float currentHealth;
	[HideInInspector]
	public float damageMultiplier = 1;
	public float maxShield;
	[HideInInspector]
	public float currentShield;
	public float shieldRegenRate;
	public float shieldRegenCooldown;
	private float shieldRegenTimer;
	public bool invincible;
	[HideInInspector]
	public bool dead;
	// Use this for initialization
	void Start () {
		currentHealth = maxHealth;
		currentShield = maxShield;
	}
	void Update(){
		if(shieldRegenTimer<shieldRegenCooldown){
			shieldRegenTimer+=Time.deltaTime;
		}else{
			RegenShield();
		}
	}
	public void AddDamage(float amount){
		if(invincible || dead){
			return;
		}
		// Any hit, even one the shield fully absorbs, restarts the wait before the shield
		// regenerates.
		shieldRegenTimer = 0;
		//take shield damage
		if(currentShield > 0){
			currentShield -= amount*damageMultiplier;
			if(currentShield<0){
				//find remainder damage
				float diff = Mathf.Abs(currentShield);
				currentShield = 0;
				currentHealth -=diff;

			}
			//take health damage
		}else{
			currentHealth -=amount*damageMultiplier;
		}
		if(currentHealth<=0){
			dead = true;
			gameObject.SendMessage("Die");
		}

	}
	void RegenShield(){
		currentShield += shieldRegenRate*Time.deltaTime;
		if(currentShield>maxShield){
			currentShield=maxShield;
		}
	}
	public void AddHealth(float amount){
		currentHealth  +=amount;
		if(currentHealth > maxHealth){
			currentHealth = maxHealth;
		}
	}

	// convert to % for the gui
	public float GetHealthPercentage(){
		return (currentHealth/maxHealth)*100;
	}
	public float GetShieldPercentage(){
		return (currentShield/maxShield)*100;
	}
}
