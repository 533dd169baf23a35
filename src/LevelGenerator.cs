/*
 * Builds the whole level at startup, placing one random block prefab every 16 units along x and
 * moving the end-of-level object into the last slot. The block index range moves to the next data
 * entry once the built fraction reaches the current entry's distanceToChange.
 */
using UnityEngine;

public class LevelGenerator : MonoBehaviour {
	public int levelLength;
	private int minRange;
	private int maxRange;
	public GameObject[] blocks;
	public GameObject endOfLevel;
	private int currentData;

	public LevelProgressData[] data;
	// Use this for initialization
	void Awake () {
		GlobalSettings.LockLandescape(); //lock screen orientation

		minRange = data[currentData].randomBuildingMin;
		maxRange = data[currentData].randomBuildingMax;
		GenerateLevel();
	}

	// generate a random level from our set building blocks
	void GenerateLevel(){
		for(int i = 0; i<levelLength;i++){
			// Example: levelLength 100 with distanceToChange 0.3 switches range at i 30.
			float builtFraction = (float)i/levelLength;

			//check if we need to change level_gen difficulty

			if(builtFraction >= data[currentData].distanceToChange && currentData <data.Length-1){
				ChangeRange();
			}

			if(i == levelLength-1){
				endOfLevel.transform.position = new Vector3(i*16,0,0);
				return;
			}
			// Adding one includes randomBuildingMax, since integer Random.Range excludes its upper
			// bound.
			int val = Random.Range(minRange,maxRange+1);
			Instantiate(blocks[val],new Vector3(i*16,0,0),Quaternion.identity);
		}
	}

	void ChangeRange(){
		currentData++;
		minRange = data[currentData].randomBuildingMin;
		maxRange = data[currentData].randomBuildingMax;
	}
}
