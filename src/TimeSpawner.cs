/*
 * Spawns an object every cooldown seconds with no cap, and does nothing once scrolling has
 * stopped.
 */
using UnityEngine;

public class TimeSpawner : Spawner {

	public float cooldown;
	private float timer;
	protected virtual void Update(){
		if(GlobalSettings.scrollSpeed <=0){
			return; // stop firing once player dies
		}
		timer +=Time.deltaTime;
		if(timer > cooldown){
			timer =0;
			SpawnObject();
		}
		// run template script
		base.Update();
	}

}
