/*
 * Draws a two-button death screen with the immediate-mode GUI: Update sizes the buttons from the
 * current screen each frame and OnGUI centres them horizontally. Retry destroys the Player and
 * reloads the current level; Quit also resets the level rating, restores time scale 1 and loads
 * Menu.
 */
using UnityEngine;

public class DeathMenu : MonoBehaviour
{

    public GUISkin deathSkin;
    private float buttonWidth;
    private float buttonHeight;

    void Update()
    {
        buttonHeight = Screen.height * 0.2f;
        buttonWidth = Screen.width * 0.3f;
    }

    void OnGUI()
    {
        GUI.skin = deathSkin;
        float xPos = Screen.width * 0.5f - buttonWidth * 0.5f;

        Rect retryButton = new Rect(xPos, Screen.height * 0.2f, buttonWidth, buttonHeight);
        Rect quitButton = new Rect(xPos, Screen.height * 0.6f, buttonWidth, buttonHeight);

        if (GUI.Button(retryButton, "Retry"))
        {
            Destroy(GameObject.Find("Player"));
            Application.LoadLevel(Application.loadedLevel);
        }

        if (GUI.Button(quitButton, "Quit"))
        {
            PlayerData.ResetLevelNukeRating();
            Destroy(GameObject.Find("Player"));
            Time.timeScale = 1;
            Application.LoadLevel("Menu");
        }
    }
}
