/*
 * Freezes the game while enabled and draws Resume and Quit buttons. Resume disables the component,
 * and OnDisable then restores the time scale. Quit resets the level rating, destroys the Player
 * object and returns to Menu.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{

    public GUISkin pauseSkin;
    private float buttonWidth;
    private float buttonHeight;

    void Update()
    {
        buttonHeight = Screen.height * 0.2f;
        buttonWidth = Screen.width * 0.3f;
    }

    void OnGUI()
    {
        GUI.skin = pauseSkin;
        // Centres the buttons horizontally. At 800 pixels wide, buttonWidth is 240 and xPos is
        // 280.
        float xPos = Screen.width * 0.5f - buttonWidth * 0.5f;

        Rect resumeButton = new Rect(xPos, Screen.height * 0.2f, buttonWidth, buttonHeight);
        Rect quitButton = new Rect(xPos, Screen.height * 0.6f, buttonWidth, buttonHeight);

        if (GUI.Button(resumeButton, "Resume"))
        {
            enabled = false;
        }

        if (GUI.Button(quitButton, "Quit"))
        {
            PlayerData.ResetLevelNukeRating();
            Destroy(GameObject.Find("Player"));
            // Time.timeScale is global and survives scene loads, so it is restored before leaving.
            Time.timeScale = 1;
            Application.LoadLevel("Menu");
        }
    }

    void OnEnable()
    {
        Time.timeScale = 0;
    }

    void OnDisable()
    {
        Time.timeScale = 1;
    }
}
