/*
 * Raises difficulty as the score passes each entry of pointRequirements, checking only the next
 * one, so the entries must ascend. Each step stores its index as the level's rating and shows the
 * boss trigger. The trigger hides again after five seconds, not counting time spent fading out.
 */
using UnityEngine;

public class LevelDifficulty : MonoBehaviour {

	public int[] pointRequirements;
	public GameObject bossTrigger;
	private int currentDifficulty;
	private PlayerScore score;
	private float triggerTimer;
	private float triggerCooldown =5;
	// Use this for initialization
	void Start () {
		score = GameObject.Find("Player").GetComponent<PlayerScore>();
	}
	
	// Update is called once per frame
	void Update () {

		// Past the last threshold only the trigger timer runs.
		if(currentDifficulty<= pointRequirements.Length-1){
			CheckIncreaseDifficulty();
		}

		if(bossTrigger.activeSelf){
			if(ScreenFader.fadeState != FadeState.FadingOut){
				triggerTimer+=Time.deltaTime;
			}
			if(triggerTimer >= triggerCooldown){
				if(ScreenFader.fadeState != FadeState.FadingOut && ScreenFader.fadeState != FadeState.FadedOut){
					triggerTimer = 0;
					bossTrigger.SetActive(false);
				}
			}
		}

	}
	void CheckIncreaseDifficulty(){
		if(score.points >= pointRequirements[currentDifficulty]){
			//add to nuking prefrence
			PlayerData.SetLevelNukeRating(currentDifficulty);
			bossTrigger.SetActive(true);
			currentDifficulty++;
		}
	}
}
