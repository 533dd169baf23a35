/*
 * Moves a projectile along its local right axis at speed and damages the player on contact. Start
 * plays the shot sound and rolls against hitChance. On a miss, for example a roll of 0.8 against
 * the default 0.7, the bullet moves to z = -2 and its collider is disabled, so it flies past
 * without hitting.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

	//vars
	public GameObject effect;
    public GameObject bulletSound;
    public float damage = 1;
    public float hitChance = 0.7f;
	public float speed;
	public float deathTime;
	
	//methods
	protected virtual void Start()
	{
        Instantiate(bulletSound);

        float randomHitChance = Random.Range(0f, 1f);
        if (randomHitChance > hitChance)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, -2);
            collider2D.enabled = false;
        }
		
		Destroy(gameObject, deathTime);
	}
	
	
	protected virtual void Update()
	{	
		//basic forward movement
		transform.position += transform.right * speed * Time.deltaTime;
		
	}
	
	void OnTriggerEnter2D(Collider2D col) 
	{
		
		// Only objects tagged Player react; any other trigger is ignored and the bullet keeps
		// flying.
		if(col.gameObject.tag != "Player")
			return;

		col.gameObject.SendMessage("AddDamage", damage);
		// The player first receives the damage amount, then QueDamage; afterwards the hit effect
		// spawns and the bullet is removed.
		col.gameObject.SendMessage("QueDamage");
		Instantiate(effect, transform.position, Quaternion.identity);
		Destroy(gameObject);
		
	}
	
}
