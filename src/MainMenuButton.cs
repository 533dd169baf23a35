/*
 * Acts as a GUI-texture button driven by GestureHandler. While the gesture position is over it, it
 * shows hoverTexture if one is set, and a completed gesture sends messageToSend by name to
 * menuCommander. Otherwise it restores the texture captured at Start.
 */
using UnityEngine;

public class MainMenuButton : MonoBehaviour
{
    public Texture hoverTexture;
    public string messageToSend;
    public GameObject menuCommander;
    private Texture originalTexture;

    void Start()
    {
        originalTexture = guiTexture.texture;
    }

    void Update()
    {
        if (guiTexture.HitTest(GestureHandler.gesturePosition))
        {
            if (hoverTexture != null)
                guiTexture.texture = hoverTexture;

            if (GestureHandler.gestureState == GestureState.Completed)
            {
                menuCommander.SendMessage(messageToSend);
            }

        }
        else
        {
            if (hoverTexture != null)
                guiTexture.texture = originalTexture;
        }
    }
}
