/*
 * Shows the filled or empty Icon texture depending on whether the level's saved nuke rating
 * reaches requirement.
 */
using UnityEngine;

public class VictoryIcon : MonoBehaviour {
	
	public string levelName;
	public int requirement;
	public Texture filled, empty;
	
	void Start () {
		if (PlayerData.GetLevelNukeRating(levelName) >= requirement) {
			transform.FindChild("Icon").guiTexture.texture = filled;
		} else {
			transform.FindChild("Icon").guiTexture.texture = empty;
		}
	}
}
