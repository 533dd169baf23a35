/*
 * Fills this object's GUIText with a stored value chosen by the object's name: FinalScore shows
 * the level's best score, Score the current level score and Kills the current kill count. Any
 * other name leaves the text unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelScore : MonoBehaviour {
	static Dictionary<string, int> i;
    char[] seperators = {' '};

    void Start()
    {
        switch (gameObject.name)
        {
            case "FinalScore":
                string currentLevel = Application.loadedLevelName;
                // The level key is the scene name up to the first space; for example, "Dublin
                // Boss" gives "Dublin".
                string[] splits = currentLevel.Split(seperators);
                string currentScore = PlayerData.GetLevelBestScore(splits[0]).ToString();
                guiText.text = currentScore;
                break;
            case "Score":
                 currentScore = PlayerData.GetCurrentLevelScore().ToString();
                guiText.text = currentScore;
                break;
            case "Kills":
                string currentKills = PlayerData.GetCurrentKills().ToString();
                guiText.text = currentKills;
                break;
        }
    }
}
