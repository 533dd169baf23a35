/*
 * Closes this panel: a completed gesture with the mouse over the GUIText reactivates mainMenu and
 * deactivates the parent panel.
 */
using UnityEngine;

public class Decline : MonoBehaviour 
{	
	public GameObject mainMenu;
	
	void Update () 
	{
		if(guiText.HitTest(Input.mousePosition) && GestureHandler.gestureState == GestureState.Completed)
		{
			mainMenu.SetActive(true);
                transform.parent.gameObject.SetActive(false);
		}
	}
}
