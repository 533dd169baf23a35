using UnityEngine;

public class HighScore : MonoBehaviour {
	
	public string levelName;
	// Use this for initialization
	void Start () {
        guiText.text = PlayerData.GetLevelBestScore(levelName).ToString();
	}
	
}
