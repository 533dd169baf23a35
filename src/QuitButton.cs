/*
 * Shows hoverTexture while the gesture position is over this GUI texture. A completed gesture
 * there destroys the Player object and loads the Menu scene. The texture captured at Start is
 * restored when the gesture moves off.
 */
using UnityEngine;

public class QuitButton : MonoBehaviour {
    public Texture hoverTexture;
    private Texture initTexture;
	// Use this for initialization
	void Start () {
        initTexture = guiTexture.texture;
	}
	
	// Update is called once per frame
	void Update () {
        CheckGesture();
	}

    void CheckGesture()
    {
        if (guiTexture.HitTest(GestureHandler.gesturePosition))
        {
            guiTexture.texture = hoverTexture;
            if (GestureHandler.gestureState == GestureState.Completed)
            {
                Destroy(GameObject.Find("Player"));
                Application.LoadLevel("Menu");
            }

        }
        else
            guiTexture.texture = initTexture;
    }
}
