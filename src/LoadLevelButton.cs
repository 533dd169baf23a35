/*
 * Loads the Menu scene once a completed gesture lands on this object's GUI texture, polled every
 * frame.
 */
using UnityEngine;

public class LoadLevelButton : MonoBehaviour
{

    void Update()
    {
        if (guiTexture.HitTest(GestureHandler.gesturePosition))
            if (GestureHandler.gestureState == GestureState.Completed)
                Application.LoadLevel("Menu");
    }
}
