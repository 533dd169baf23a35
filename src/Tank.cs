/*
 * Enemy that spawns a Stomp AttackEvent one unit above itself, as its child, once the player comes
 * within minTriggerDistance.
 */
using UnityEngine;

public class Tank: Enemy {
	
	protected override void Update()
	{
		base.Update();
		
		if(distanceFromPlayer < minTriggerDistance)
		{			
			if(!attackable)	
			{
				// Set before spawning, so later frames add no second event while attackable stays
				// true.
				attackable = true;
				attackEventInstance = Instantiate(attackEvent, (transform.position + Vector3.up), 
					Quaternion.identity) as GameObject;
				attackEventInstance.SetActive(true);
				AttackEvent aE = attackEventInstance.GetComponent<AttackEvent>();
				aE.transform.parent = transform;
				aE.attackType = AttackType.Stomp;
		    }     	
		}
	}
}
