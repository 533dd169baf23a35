/*
 * Per-stage settings: when the stage ends and which block indices it draws.
 */
using UnityEngine;

public class LevelProgressData : MonoBehaviour {

	public float distanceToChange;
	public int randomBuildingMax;
	public int randomBuildingMin;
	public int levelDifficulty; // rate as 1d 2c etc 1 to 5 scale
}
