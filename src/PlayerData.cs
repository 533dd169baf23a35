/*
 * Wraps PlayerPrefs storage for per-level ratings and best scores, keyed by scene name, plus level
 * locks, spendable damage points, audio settings and values handed between scenes. The current
 * score and kill count are deleted as they are read, so each can be taken once. Level locks rely
 * on SetUpLevels creating their keys first, because UnlockLevel only changes a key that already
 * exists.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour {

	public static void SetLevelNukeRating(int difficulty){
		PlayerPrefs.SetInt(Application.loadedLevelName+"Rating",difficulty); 
	}
	public static void ResetLevelNukeRating(){
		PlayerPrefs.SetString(Application.loadedLevelName+"Rating",string.Empty); 
	}
	public static int GetLevelNukeRating(string level){
		return PlayerPrefs.GetInt(level+"Rating",0); 
	}

	public static void SetLevelBestScore(int score){
		string key = Application.loadedLevelName+"Score";
		int curScore = PlayerPrefs.GetInt(key,0);
		// Only a higher score replaces the stored best.
		if(curScore < score){
			PlayerPrefs.SetInt(key,score);
		}
	}
	public static int GetLevelBestScore(string levelName){
		return PlayerPrefs.GetInt(levelName+"Score",0);
	}

	public static void SetCurrentLevelScore(int score){
		PlayerPrefs.SetInt("CurrentLevelScore",score);
	}
	public static int GetCurrentLevelScore(){
		int score =PlayerPrefs.GetInt("CurrentLevelScore");
		PlayerPrefs.DeleteKey("CurrentLevelScore");
		return score;
	}

	public static void SetDamagePoints(int amount){
		int initialPoints = PlayerPrefs.GetInt("DamagePoints",0);
		initialPoints+=amount;
		PlayerPrefs.SetInt("DamagePoints",initialPoints);
	}
	public static void RemoveDamagePoints(int amount){
		int initialPoints = PlayerPrefs.GetInt("DamagePoints",0);
		// The total never goes below zero; when the balance is short it is left unchanged.
		if(initialPoints >= amount){
			initialPoints-=amount;
			PlayerPrefs.SetInt("DamagePoints",initialPoints);
		}else{
			Debug.Log("Not Enough Points");
		}
	}

	public static bool CheckLevelUnlocked(int levelIndex){
		if(levelIndex == 1){ // check if level one, first level is still locked as UnlockLevel hasn't been called yet
			UnlockLevel(levelIndex);
		}
		int unlockStatus = PlayerPrefs.GetInt("Level"+levelIndex+"Lock");
		if(unlockStatus == 1){
			//level is unlocked
			return true;
		}
		//otherwise level is locked
		return false;
	}
	public static void UnlockLevel(int levelIndex){
		string key ="Level"+levelIndex+"Lock";
		if(PlayerPrefs.HasKey(key)){
			PlayerPrefs.SetInt(key,1);
		}
	}
	public static void SetUpLevels(){
			// Creates lock keys for levels 1 up to i minus one, where i is half the scene count
			// rounded up; with 10 scenes i is 5, so levels 1 to 4 get keys, and existing keys keep
			// their values.
			for(int i = Application.levelCount-Application.levelCount/2,j=1;j<i;j++){
			string key ="Level"+j+"Lock";
			if(!PlayerPrefs.HasKey(key)){
				PlayerPrefs.SetInt(key,0);

			}
		}
	}
	public static void ClearData(){
		PlayerPrefs.DeleteAll();
	}
	public static void ClearOne(string key){
		PlayerPrefs.DeleteKey(key);
	}
	public static void SetCurrentKills(int kills){
		PlayerPrefs.SetInt("Kills",kills);
	}
	public static int GetCurrentKills(){
		int kills =PlayerPrefs.GetInt("Kills");
		ClearOne("Kills");
		return kills;
	}

	public static bool MusicOn(){
		// A missing key or 0 means on; any other value means off.
		if(PlayerPrefs.GetInt("Music",0)==0){
			return true;
		}
		return false;
	}
	public static bool SFXOn(){
		if(PlayerPrefs.GetInt("SFX",0)==0){
			return true;
		}
		return false;
	}

}
