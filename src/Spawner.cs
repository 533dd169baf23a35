/*
 * Base for spawners: instantiates obj in a random lane and keeps a list of what it spawned. Update
 * prunes destroyed objects from that list, so subclasses can count the live ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class Spawner : MonoBehaviour {

	public GameObject obj;
	protected List<GameObject> objectsFromThisSpawner = new List<GameObject>();
	protected virtual void Update(){
		CheckObjects();
	}
	void CheckObjects(){
		for(int i = 0; i<objectsFromThisSpawner.Count;i++){
			if(objectsFromThisSpawner[i] == null){
				objectsFromThisSpawner.RemoveAt(i);
				i--;
			}
		}
	}

	protected void SpawnObject(){

		float scale=0;
		Vector3 offset = Vector3.zero;
		float randVal = Random.Range(0.0f,1f);
		// The top lane is higher, further back on z and smaller; the bottom lane is lower, nearer
		// and larger.
		if(randVal >0.5f){
			// spawn on top half
			scale = 0.45f;
			offset = new Vector3(0,0.5f,2);
		}else{
			scale = 0.55f;
			offset = new Vector3(0,-0.5f,-2);
		}
		GameObject spawned =Instantiate(obj,transform.position+offset,Quaternion.identity) as GameObject;
		spawned.transform.localScale = new Vector3(scale,scale,1);
		objectsFromThisSpawner.Add(spawned);

	}
}
