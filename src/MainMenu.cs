/*
 * Draws an immediate-mode quit confirmation and a credits window for the main menu. Update
 * recomputes the screen-relative layout each frame, and Escape sets the quitting flag. OnGUI then
 * draws whichever windows the flags ask for. Both windows are centred, half the screen wide, with
 * a small X button at the top-right corner that clears the flag. ShowLevels disables this
 * component and shows the world map instead.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GUISkin menuSkin;
    public float numOfLevels;
    public GameObject worldMap;
    public GameObject buttonSound;
    public GameObject loadingTex;

    private float buttonWidth;
    private float buttonHeight;
    private float halfScreenW;
    private float halfScreenH;
    private float quitOffsetWidth;
    private float quitOffsetHeight;
    private bool quitting;
    private bool showingCredits;
    private float windowLeft;
    private float windowTop;
    private float buttonSpaceX;
    private float buttonSpaceY;
    private int breath;
    private int depth;

    void Start()
    {
        Time.timeScale = 1;
        GlobalSettings.LockLandescape();
    }

    void Update()
    {
        halfScreenW = Screen.width * 0.5f;
		halfScreenH = Screen.height * 0.5f;
		
		// Quarter-screen offsets. Subtracting them from the centre gives a centred window. For
		// example, at 800x480 halfScreenW is 400 and the offset is 200, so windowLeft is 200 and
		// the window spans 200 to 600.
		quitOffsetWidth = halfScreenW * 0.5f;
		quitOffsetHeight = halfScreenH * 0.5f;
		
		windowTop = halfScreenH - quitOffsetHeight;
		windowLeft = halfScreenW - quitOffsetWidth;
		
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quitting = true;
        }

        if (buttonSpaceY < 0)
            buttonSpaceY = 0;
        if (buttonSpaceX < 0)
            buttonSpaceX = 0;
    }

    void OnGUI()
    {
        GUI.skin = menuSkin;
        // Full-screen-relative sizes. DisplayQuitWin overwrites them with half-screen-relative
        // values later in the same pass.
        buttonWidth = Screen.width * 0.3f;
        buttonHeight = Screen.height * 0.1f;
        // The two flags are checked independently, so both windows can be drawn in one pass.
        if (quitting)
            ShowQuit();
        if (showingCredits)
            ShowCredits();

    }

    private void DisplayQuitWin(int winID)
    {
		// These assign the fields, not locals, so the sizes persist until OnGUI resets them on the
		// next pass.
		buttonWidth = halfScreenW * 0.3f;
        buttonHeight = halfScreenH * 0.2f;

		// Window contents use the window's own coordinates. The buttons are centred at
		// halfScreenH*0.25, the middle of a window halfScreenH*0.5 tall.
		float buttonTop = halfScreenH * 0.25f - buttonHeight * 0.5f;
		
        // Yes starts at 10% of the window width and No at 60%. Each is 30% wide, leaving a 20% gap
        // between them.
        Rect yes = new Rect(halfScreenW * 0.1f, buttonTop, buttonWidth, buttonHeight);
        Rect no = new Rect(halfScreenW * 0.6f, buttonTop, buttonWidth, buttonHeight);

        Rect areYouSure = new Rect(halfScreenW * 0.2f, halfScreenH * 0.05f, halfScreenW * 0.6f, halfScreenH * 0.1f);

        GUI.Label(areYouSure, "Are You Sure?");
        if (GUI.Button(yes, "Yes"))
        {
            // Application.Quit is ignored in the editor, so the window stays open there.
            Application.Quit();
        }
        if (GUI.Button(no, "No"))
        {
            quitting = false;
        }
    }

    private void DisplayCreditsWin(int winID)
    {
        // These locals shadow the fields, so the credits window leaves the sizes OnGUI set
        // unchanged.
        float buttonWidth = halfScreenW * 0.3f;
        float buttonHeight = halfScreenH * 0.2f;		
		
        // Rows are centred at 20%, 40%, 60% and 80% of the window height. Roles sit at 20% of the
        // width and names at 60%.
        float ceoRowTop = halfScreenH * 0.2f - buttonHeight * 0.5f;
        Rect ceoRole = new Rect(halfScreenW * 0.2f, ceoRowTop, buttonWidth, buttonHeight);
        Rect ceoName = new Rect(halfScreenW * 0.6f, ceoRowTop, buttonWidth, buttonHeight);

        GUI.Label(ceoRole, "C.E.O");
        GUI.Label(ceoName, "Jordan Hale");



        float ctoRowTop = halfScreenH * 0.4f - buttonHeight * 0.5f;
        Rect ctoRole = new Rect(halfScreenW * 0.2f, ctoRowTop, buttonWidth, buttonHeight);
        Rect ctoName = new Rect(halfScreenW * 0.6f, ctoRowTop, buttonWidth, buttonHeight);

        GUI.Label(ctoRole, "C.T.O");
        GUI.Label(ctoName, "Sam Rivera");



        float designRowTop = halfScreenH * 0.6f - buttonHeight * 0.5f;
        Rect designRole = new Rect(halfScreenW * 0.2f, designRowTop, buttonWidth, buttonHeight);
        Rect designName = new Rect(halfScreenW * 0.6f, designRowTop, buttonWidth, buttonHeight);

        GUI.Label(designRole, "Design & Graphics");
        GUI.Label(designName, "Taylor Brooks");


        float programmerRowTop = halfScreenH * 0.8f - buttonHeight * 0.5f;
        Rect programmerRole = new Rect(halfScreenW * 0.2f, programmerRowTop, buttonWidth, buttonHeight);
        Rect programmerName = new Rect(halfScreenW * 0.6f, programmerRowTop, buttonWidth, buttonHeight);

        GUI.Label(programmerRole, "Programmer");
        GUI.Label(programmerName, "Casey Reed");
    }

    private void ShowCredits()
    {
        // The flag is set again on every draw, and only the X button clears it.
        showingCredits = true;

        Rect creditsWin = new Rect(windowLeft, windowTop, halfScreenW, halfScreenH);

        GUI.Window(0, creditsWin, DisplayCreditsWin, GUIContent.none);

        // halfScreenW + quitOffsetWidth is the window's right edge, so the X starts just outside
        // the top-right corner. At 800 pixels wide that is x = 600.
        Rect closeButton = new Rect((halfScreenW + quitOffsetWidth), windowTop, Screen.width * 0.05f, Screen.height * 0.05f);

        if (GUI.Button(closeButton, "X"))
        {
            showingCredits = false;
        }
    }


    private void ShowQuit()
    {
        // Half as tall as the credits window.
        Rect quitWin = new Rect(windowLeft, windowTop, halfScreenW, halfScreenH * 0.5f);

        GUI.Window(0, quitWin, DisplayQuitWin, GUIContent.none);

        Rect closeButton = new Rect(halfScreenW + quitOffsetWidth,
                                          windowTop, Screen.width * 0.05f, Screen.height * 0.05f);

        if (GUI.Button(closeButton, "X"))
        {
            quitting = false;
        }
    }

    void ShowLevels()
    {
        // Disabling the component stops OnGUI, so no menu windows are drawn while the map is
        // shown.
        enabled = false;
        worldMap.SetActive(true);

    }
}
