/*
 * Activates obj when any collider enters, before the base target-tag check.
 */
using UnityEngine;

public class EnableObjectTrigger : ProximityMessageTrigger {
	public GameObject obj;
	protected override void OnTriggerEnter2D(Collider2D col){
		obj.SetActive(true);
		base.OnTriggerEnter2D(col);

	}
}
