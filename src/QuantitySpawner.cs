/*
 * Spawns on a cooldown while fewer than maxInstances spawned objects remain; at the cap the timer
 * keeps running, so a freed slot fills at once.
 */
using UnityEngine;

public class QuantitySpawner : Spawner {

	public float cooldown;
	public int maxInstances;
	private float timer;
	protected override void Update(){
		if(GlobalSettings.scrollSpeed <=0){
			return; // stop firing once player dies
		}
		timer +=Time.deltaTime;
		if(timer > cooldown && objectsFromThisSpawner.Count < maxInstances ){
			timer =0;
			SpawnObject();
		}
		// run template script
		base.Update();
	}


}
