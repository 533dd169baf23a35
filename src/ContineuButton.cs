/*
 * Continue button: it highlights while GestureHandler.gesturePosition is over it, and a completed
 * gesture starts the fade-out. Once the screen has faded out, distance travelled is reset, Player
 * is destroyed and the next scene loads.
 */
using UnityEngine;

public class ContineuButton: MonoBehaviour {

	public Texture hoverTexture;

	Texture initTexture;
	
	void Start()
	{
		initTexture = guiTexture.texture;
	}
	
	void Update () 
	{
		
		CheckGesture();		
	}
	
	void CheckGesture()
	{
		if(guiTexture.HitTest(GestureHandler.gesturePosition))
		{
			guiTexture.texture = hoverTexture;
			if(GestureHandler.gestureState == GestureState.Completed)
			{
				ScreenFader.fadeState = FadeState.FadingOut;
			}
		}else
		{
			guiTexture.texture = initTexture;
		}
		
		
		if(ScreenFader.fadeState == FadeState.FadedOut && !Application.isLoadingLevel)
		{
		  	GlobalSettings.LockLandescape();
		
			GlobalSettings.totalDistanceTravelled = 0;
			Destroy(GameObject.Find("Player"));
            // After the last scene, Credits loads instead; with 5 scenes, from index 4 the next
            // index 5 exceeds 4.
            if (Application.loadedLevel + 1 > Application.levelCount - 1)
                Application.LoadLevel("Credits");
            else
                Application.LoadLevel(Application.loadedLevel + 1);
		}
	}
}
