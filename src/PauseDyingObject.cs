/*
 * Freezes game time while alive, timing its life in real time because scaled time stops, and
 * restores time when destroyed.
 */
using UnityEngine;

public class PauseDyingObject : DyingObject {
	private float timeStamp;
	protected override void Start(){
		timeStamp = Time.realtimeSinceStartup;
		Time.timeScale = 0;
		base.Start();
	}
	void Update(){
		if(timeStamp + deathTime <Time.realtimeSinceStartup){
			Destroy(gameObject);
		}
	}
	void OnDestroy(){
		Time.timeScale = 1;
	}

}
