/*
 * Spawns a random block at this position whenever its distance counter passes distanceToSpawn. It
 * moves through the data stages as the shared total distance grows.
 */
using UnityEngine;

public class BlockSpawner : MonoBehaviour {

	private int currentData;

	public LevelProgressData[] data;


	public GameObject[] blocks;
	private float spawnDistanceTravelled = 500.0f;
	public float distanceToSpawn = 1000.0f;

	void Update(){
		if(Time.timeScale == 0){
			return;
		}
		// Distance grows by scrollSpeed per frame, not per second; with 2 and 1000, the counter
		// starts at 500, so the first block comes after 251 frames.
		spawnDistanceTravelled+=GlobalSettings.scrollSpeed;
		GlobalSettings.totalDistanceTravelled+=GlobalSettings.scrollSpeed;
		if(spawnDistanceTravelled > distanceToSpawn){
			spawnDistanceTravelled =0;
			SpawnBlock();
		}
		// at a certain distance travelled, change block range
		if(GlobalSettings.totalDistanceTravelled > data[currentData].distanceToChange){
			currentData++;
		}
		
		if(currentData>data.Length-1){
			currentData=data.Length-1;
			return;
		}

	}

	void SpawnBlock(){
		int val = Random.Range(data[currentData].randomBuildingMin,data[currentData].randomBuildingMax);
		Instantiate(blocks[val],transform.position,Quaternion.identity);
	}
}
