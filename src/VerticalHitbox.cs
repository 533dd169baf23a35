/*
 * Move snaps this hitbox to moveToY. After resetTime (0.1 s), Update returns it to its Awake
 * height, and while it is moved it deals 20 damage to Enemy-tagged colliders it enters.
 */
using UnityEngine;

public class VerticalHitbox : MonoBehaviour {
	
	float resetTimer;
	float resetTime = 0.1f;
	float originalY;
	public float moveToY;
	
	void Awake () {
		originalY = this.transform.position.y;
	}
	
	void Update () {
		if (resetTimer < resetTime) {
			resetTimer += Time.deltaTime;
		} else {
			// Runs every frame once the timer has expired, and it also forces z to 0.
			this.transform.position = new Vector3(this.transform.position.x, originalY, 0);
		}
	}
	
	public void Move() {
		resetTimer = 0;
		this.transform.position = new Vector3(this.transform.position.x, moveToY, 0);
	}
	
	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.tag != "Enemy") {
			return;
		}
		
		col.SendMessage("AddDamage", 20);
	}
}
