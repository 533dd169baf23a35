/*
 * Pauses the game for a tutorial step and shows an instruction image chosen by the parent object's
 * name. Start shows the tutorial hand, picks the texture (for the Boss, by attackType), sets the
 * hand to Tap, and zeroes the time scale before the base setup. OnGUI draws the image in a box
 * placed by screen orientation. OnDestroy hides the hand and restores normal time.
 */
using UnityEngine;

public class TutorialAttackEvent : AttackEvent
{
	string message;
    public GUIStyle style;
    public Texture2D oneTap;
    public Texture2D twoTap;
    public Texture2D threeTap;
    public Texture2D stompTap;
    public Texture2D defendTap;
    public Texture2D counterTap;
    Texture2D displayTexture;
    Hand hand;
    protected override void Start()
    {
        // Requires an active object named Hand with a Hand component.
        hand = GameObject.Find("Hand").GetComponent<Hand>();
        // SetAlpha with a nonzero value leaves the animation mode alone, so the switch below
        // decides it.
        hand.SetAlpha(1f);
        switch (transform.parent.name)
        {
            case "Small Building":
                displayTexture = oneTap;
                Hand.anim = AnimationType.Tap;
                break;
            case "Medium Building":
                displayTexture = twoTap;
                Hand.anim = AnimationType.Tap;
                break;
            case "PowerLines":
                displayTexture = threeTap;
                Hand.anim = AnimationType.Tap;
                break;
            case "TutTank":
                displayTexture = stompTap;
                Hand.anim = AnimationType.Tap;
                break;
            // For the Boss, only Defend and Counter assign a texture. Any other attack type leaves
            // displayTexture null, and the box draws without a background.
            case "Boss":
                if (attackType == AttackType.Defend)
                {
                    displayTexture = defendTap;
                    Hand.anim = AnimationType.Tap;
                }
                if (attackType == AttackType.Counter)
                {
                    displayTexture = counterTap;
                    Hand.anim = AnimationType.Tap;
                }
                break;
            default:
                message = "Something is amiss";
                break;
        }
        // Stops time-scaled motion. Hand measures time with realtimeSinceStartup, so it keeps
        // animating.
        Time.timeScale = 0;
        base.Start();
    }

    void OnDestroy()
    {
        hand.SetAlpha(0f);
        Time.timeScale = 1;
    }

    void OnGUI()
    {
        style.normal.background = displayTexture;
        Rect messageBoxRect;
        // In portrait, the box is a bottom band 60% wide and centred horizontally. Otherwise it is
        // a 30% box whose top-left corner is the screen centre; at 800x480 it spans 400 to 640
        // across and 240 to 384 down.
        if (Screen.orientation == ScreenOrientation.Portrait)
        {
            messageBoxRect =
            new Rect(Screen.width * 0.2f, Screen.height * 0.75f,
                     Screen.width * 0.6f, Screen.height * 0.25f);
        }
        else
        {
            messageBoxRect =
            new Rect(Screen.width * 0.5f, Screen.height * 0.5f,
                     Screen.width * 0.3f, Screen.height * 0.3f);
        }

        GUI.Box(messageBoxRect, string.Empty, style);
    }
}
