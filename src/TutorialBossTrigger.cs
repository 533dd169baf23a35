/*
 * Pauses the game at Start and shows a message box until a cursor press registers on this trigger
 * within distanceFromTrigger, which restores the time scale. The base update runs every frame
 * either way.
 */
using UnityEngine;

public class TutorialBossTrigger : BossTrigger
{

    public string message;
    public GUIStyle style;

    void Start()
    {
        Time.timeScale = 0;
    }

    protected override void Update()
    {
        if (GestureHandler.OnCursorDown(gameObject, distanceFromTrigger))
        {
            Time.timeScale = 1;
        }
        base.Update();
    }

    void OnGUI()
    {
        // Hides the message once the screen fade-out begins.
        if (ScreenFader.fadeState == FadeState.FadingOut || ScreenFader.fadeState == FadeState.FadedOut)
            return;

        Rect messageBoxRect =
            new Rect(Screen.width * 0.5f, Screen.height * 0.5f,
                     Screen.width * 0.25f, Screen.height * 0.25f);
       
        GUI.Box(messageBoxRect, message, style);

    }
}
