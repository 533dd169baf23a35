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
        buttonWidth = Screen.width * 0.3f;
        buttonHeight = Screen.height * 0.1f;
        if (quitting)
            ShowQuit();
        if (showingCredits)
            ShowCredits();

    }

    private void DisplayQuitWin(int winID)
    {
		buttonWidth = halfScreenW * 0.3f;
        buttonHeight = halfScreenH * 0.2f;

		float buttonTop = halfScreenH * 0.25f - buttonHeight * 0.5f;
		float buttonBot = halfScreenH * 0.25f - buttonHeight * 0.5f;
		
        Rect yes = new Rect(halfScreenW * 0.1f, buttonTop, buttonWidth, buttonHeight);
        Rect no = new Rect(halfScreenW * 0.6f, buttonBot, buttonWidth, buttonHeight);

        Rect areYouSure = new Rect(halfScreenW * 0.2f, halfScreenH * 0.05f, halfScreenW * 0.6f, halfScreenH * 0.1f);

        GUI.Label(areYouSure, "Are You Sure?");
        if (GUI.Button(yes, "Yes"))
        {
            Application.Quit();
        }
        if (GUI.Button(no, "No"))
        {
            quitting = false;
        }
    }

    private void DisplayCreditsWin(int winID)
    {
        float buttonWidth = halfScreenW * 0.3f;
        float buttonHeight = halfScreenH * 0.2f;		
		
        float creatorButtonTop = halfScreenH * 0.2f - buttonHeight * 0.5f;
        float creatorButtonBot = halfScreenH * 0.2f - buttonHeight * 0.5f;
        Rect creatorButtonTextTop = new Rect(halfScreenW * 0.2f, creatorButtonTop, buttonWidth, buttonHeight);
        Rect creatorButtonTextBot = new Rect(halfScreenW * 0.6f, creatorButtonBot, buttonWidth, buttonHeight);

        GUI.Label(creatorButtonTextTop, "C.E.O");
        GUI.Label(creatorButtonTextBot, "Jordan Hale");



        float titleButtonTop = halfScreenH * 0.4f - buttonHeight * 0.5f;
        float titleButtonBot = halfScreenH * 0.4f - buttonHeight * 0.5f;
        Rect titleButtonTextTop = new Rect(halfScreenW * 0.2f, titleButtonTop, buttonWidth, buttonHeight);
        Rect titleButtonTextBot = new Rect(halfScreenW * 0.6f, titleButtonBot, buttonWidth, buttonHeight);

        GUI.Label(titleButtonTextTop, "C.T.O");
        GUI.Label(titleButtonTextBot, "Sam Rivera");



        float ypositionButtonTop = halfScreenH * 0.6f - buttonHeight * 0.5f;
        float ypositionButtonBot = halfScreenH * 0.6f - buttonHeight * 0.5f;
        Rect ypositionButtonTextTop = new Rect(halfScreenW * 0.2f, ypositionButtonTop, buttonWidth, buttonHeight);
        Rect ypositionButtonTextBot = new Rect(halfScreenW * 0.6f, ypositionButtonBot, buttonWidth, buttonHeight);

        GUI.Label(ypositionButtonTextTop, "Design & Graphics");
        GUI.Label(ypositionButtonTextBot, "Taylor Brooks");


        float textureButtonTop = halfScreenH * 0.8f - buttonHeight * 0.5f;
        float textureButtonBot = halfScreenH * 0.8f - buttonHeight * 0.5f;
        Rect textureButtonTextTop = new Rect(halfScreenW * 0.2f, textureButtonTop, buttonWidth, buttonHeight);
        Rect textureButtonTextBot = new Rect(halfScreenW * 0.6f, textureButtonBot, buttonWidth, buttonHeight);

        GUI.Label(textureButtonTextTop, "Programmer");
        GUI.Label(textureButtonTextBot, "Casey Reed");
    }

    private void ShowCredits()
    {
        showingCredits = true;

        Rect QuitWin = new Rect(windowLeft, windowTop, halfScreenW, halfScreenH);

        GUI.Window(0, QuitWin, DisplayCreditsWin, GUIContent.none);

        Rect register = new Rect((halfScreenW + quitOffsetWidth), windowTop, Screen.width * 0.05f, Screen.height * 0.05f);

        if (GUI.Button(register, "X"))
        {
            showingCredits = false;
        }
    }


    private void ShowQuit()
    {
        Rect quitWin = new Rect(windowLeft, windowTop, halfScreenW, halfScreenH * 0.5f);

        GUI.Window(0, quitWin, DisplayQuitWin, GUIContent.none);

        Rect register = new Rect(halfScreenW + quitOffsetWidth,
                                          windowTop, Screen.width * 0.05f, Screen.height * 0.05f);

        if (GUI.Button(register, "X"))
        {
            quitting = false;
        }
    }

    void ShowLevels()
    {
        enabled = false;
        worldMap.SetActive(true);

    }
}
