/*
 * Returns from a sub-menu to the main menu. While the first touch or the mouse is over the
 * GUITexture it shows onTexture, and a completed gesture activates mainMenuInterface and hides
 * this button's parent panel.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {

	//vars
	public Texture onTexture;
	public Texture offTexture;
	public GameObject mainMenuInterface;
	
	//methods
	void Start()
	{
		// Whatever was set for offTexture in the inspector is replaced by the texture the button
		// starts with.
		offTexture = guiTexture.texture;
	}
	
	void Update()
	{
		CheckTouch();
		CheckClick();
	}
	
	void CheckTouch()
	{
		// GetTouch(0) would throw with no touches, so only the mouse check in CheckClick runs
		// then.
		if(Input.touchCount == 0)
			return;

		if(guiTexture.HitTest(Input.GetTouch(0).position))
		{
			guiTexture.texture = onTexture;
			
			if(GestureHandler.gestureState == GestureState.Completed)
			{
				mainMenuInterface.SetActive(true);
                gameObject.transform.parent.gameObject.SetActive(false);
			}
		}else
		{
			guiTexture.texture = offTexture;
		}
	}
	
	void CheckClick()
	{
		if(guiTexture.HitTest(Input.mousePosition))
		{
			guiTexture.texture = onTexture;
			
			if(GestureHandler.gestureState == GestureState.Completed)
			{
				mainMenuInterface.SetActive(true);
                gameObject.transform.parent.gameObject.SetActive(false);
			}
		}else
		{
			guiTexture.texture = offTexture;
		}
	}

	
}
