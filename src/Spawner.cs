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

		float tempScale=0;
		Vector3 tempOffset = Vector3.zero;
		float randVal = Random.Range(0.0f,1f);
		// The top lane is higher, further back on z and smaller; the bottom lane is lower, nearer
		// and larger.
		if(randVal >0.5f){
			// spawn on top half
			tempScale = 0.45f;
			tempOffset = new Vector3(0,0.5f,2);
		}else{
			tempScale = 0.55f;
			tempOffset = new Vector3(0,-0.5f,-2);
		}
		GameObject temp =Instantiate(obj,transform.position+tempOffset,Quaternion.identity) as GameObject;
		temp.transform.localScale = new Vector3(tempScale,tempScale,1);
		objectsFromThisSpawner.Add(temp);

	}
}
