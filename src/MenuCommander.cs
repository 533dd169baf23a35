/*
 * Switches the menu between panels by activating and deactivating GameObjects. The parameterless
 * methods can be invoked by name through SendMessage, as MainMenuButton does. The Quit button
 * steps back: from the main panel it opens the quit panel, from the quit panel it exits, and from
 * anywhere else it closes the sub-panels and shows the main panel. The toggle methods write a
 * PlayerPrefs flag and swap the matching toggle texture.
 */
using UnityEngine;

public class MenuCommander : MonoBehaviour
{
    public GameObject worldMap;
    public GameObject menuInterface;
    public GameObject creditsInterface;
    public GameObject quitInterface;
    public GameObject highScoreInterface;
    public GameObject optionsInterface;
    public GameObject buttonSound;

    public Texture on;
    public Texture off;
    // Use this for initialization
    void Start()
    {
        GlobalSettings.LockLandescape();
    }

    // Update is called once per frame
    void Update()
    {


        // Only the first matching branch runs, so one press from the main panel opens the quit
        // panel rather than exiting.
        if (Input.GetButtonDown("Quit") && menuInterface.activeSelf)
        {
            menuInterface.SetActive(false);
            quitInterface.SetActive(true);
        }
        else if (Input.GetButtonDown("Quit") && quitInterface.activeSelf)
        {
            Application.Quit();
        }
        else if (Input.GetButtonDown("Quit"))
        {
            // Every sub-panel is closed because the code does not track which one is open. The
            // quit panel is handled by the branch above.
            highScoreInterface.SetActive(false);
            optionsInterface.SetActive(false);
            creditsInterface.SetActive(false);
            worldMap.SetActive(false);
            menuInterface.SetActive(true);
        }
    }

    void ShowOptions()
    {
        Instantiate(buttonSound);
        menuInterface.SetActive(false);
        optionsInterface.SetActive(true);
        // Must run after the options panel is activated, because GameObject.Find returns only
        // active objects.
        SetToggles();
    }

    void ShowMap()
    {
        Instantiate(buttonSound);
        menuInterface.SetActive(false);
        worldMap.SetActive(true);

    }

    void ShowCredits()
    {
        Instantiate(buttonSound);
        menuInterface.SetActive(false);
        creditsInterface.SetActive(true);
    }

    /// <summary>
    /// Unlike the other panel switches, this one plays no button sound.
    /// </summary>
    void ShowHighScores()
    {
        menuInterface.SetActive(false);
        highScoreInterface.SetActive(true);
    }

    void ToggleSFX()
    {
        // When PlayerData.SFXOn reports true, this writes 1 under "SFX" and shows the off texture.
        // Otherwise it writes 0 and shows on. The toggle is found by name, so it must be active.
        if (PlayerData.SFXOn())
        {
            PlayerPrefs.SetInt("SFX", 1);
            GameObject sfxToggle = GameObject.Find("SFXTOGGLE");
            sfxToggle.guiTexture.texture = off;
        }
        else
        {
            PlayerPrefs.SetInt("SFX", 0);
            GameObject sfxToggle = GameObject.Find("SFXTOGGLE");
            sfxToggle.guiTexture.texture = on;
        }
    }

    void ToggleMusic()
    {
        if (PlayerData.MusicOn())
        {
            // Same pattern as ToggleSFX, using the "Music" key and the music toggle.
            PlayerPrefs.SetInt("Music", 1);
            GameObject musicToggle = GameObject.Find("MUSICTOGGLE");
            musicToggle.guiTexture.texture = off;

        }
        else
        {
            PlayerPrefs.SetInt("Music", 0);
            GameObject musicToggle = GameObject.Find("MUSICTOGGLE");
            musicToggle.guiTexture.texture = on;
        }


    }

    void SetToggles()
    {
        // Sets both toggle textures from PlayerData's current state: on when enabled, off
        // otherwise.
        if (PlayerData.MusicOn())
        {
            GameObject musicToggle = GameObject.Find("MUSICTOGGLE");
            musicToggle.guiTexture.texture = on;
        }
        else
        {
            GameObject musicToggle = GameObject.Find("MUSICTOGGLE");
            musicToggle.guiTexture.texture = off;
        }

        if (PlayerData.SFXOn())
        {
            GameObject sfxToggle = GameObject.Find("SFXTOGGLE");
            sfxToggle.guiTexture.texture = on;
        }
        else
        {
            GameObject sfxToggle = GameObject.Find("SFXTOGGLE");
            sfxToggle.guiTexture.texture = off;
        }
    }
}
