/*
 * Shows the combo multiplier's text ("X5") until its deathTime passes.
 */
using UnityEngine;

public class MultiplierIcon : DyingObject
{
    public string text;
    public GUIStyle style;

    void OnGUI()
    {
        Rect displayRect = new Rect(Screen.width * 0.7f, Screen.height * 0.2f, Screen.width * 0.25f, Screen.height * 0.125f);
        GUI.Label(displayRect, text, style);
    }
}
