/*
 * Quits the application when a completed gesture ends with the mouse over this GUIText.
 */
using UnityEngine;

public class CloseApplication: MonoBehaviour 
{
	void Update()
	{
        if (guiText.HitTest(Input.mousePosition) && GestureHandler.gestureState == GestureState.Completed)
            Application.Quit();
	}
}
