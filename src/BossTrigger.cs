/*
 * Moves the player on to the next scene when the trigger is clicked or touched. Activating it sets
 * PlayerState.AtBoss and starts the ScreenFader fade-out. Once the fade reports FadedOut, the
 * player's points are saved as the level's best and current score, and the next build index is
 * loaded.
 */
using UnityEngine;

public class BossTrigger: MonoBehaviour {
	
	public float distanceFromTrigger;
	
	protected virtual void Update()
	{
		CheckClick();
		CheckTouch();
	}
	
	void CheckClick()
	{
		if(GestureHandler.OnCursorDown(gameObject, distanceFromTrigger))
		{
            PlayerControl.playerState = PlayerState.AtBoss; 
			ScreenFader.fadeState = FadeState.FadingOut;
		}
		
		// The isLoadingLevel check keeps a load that has already started from saving the score and
		// loading again.
		if(ScreenFader.fadeState == FadeState.FadedOut && !Application.isLoadingLevel)
		{
			int score = GameObject.Find("Player").GetComponent<PlayerScore>().points;
			PlayerData.SetLevelBestScore(score);	
			PlayerData.SetCurrentLevelScore(score);			
			Application.LoadLevel(Application.loadedLevel + 1);
		}
	}
	
	void CheckTouch()
	{
		if(GestureHandler.OnTouchDown(gameObject, distanceFromTrigger))
		{
            PlayerControl.playerState = PlayerState.AtBoss; 
			ScreenFader.fadeState = FadeState.FadingOut;
		}
		
		if(ScreenFader.fadeState == FadeState.FadedOut && !Application.isLoadingLevel)
		{
			int score = GameObject.Find("Player").GetComponent<PlayerScore>().points;
			PlayerData.SetLevelBestScore(score);			
			PlayerData.SetCurrentLevelScore(score);			
			Application.LoadLevel(Application.loadedLevel + 1);
		}
	}
}
