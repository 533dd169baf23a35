/*
 * Represents one level on the world map. The first completed tap on an unlocked level moves the
 * player marker here and clears it from sibling buttons. A second tap while selected hides the
 * compass, plays a roar and starts the screen fade. Once the fader reports FadedOut, Update shows
 * the loading texture and loads the scene named after this GameObject. The selected button gets a
 * larger label.
 */
using UnityEngine;

public class MapButton : MonoBehaviour
{
    public int levelID;
    public GameObject roarSound;
    public GameObject buttonSound;
    public GameObject loadingTex;
    public bool playerHere;
    public Texture completedTexture;
    public GameObject playerIcon;
    public GUIText text;
    private bool loadingThisLevel;

    void Start()
    {
        // Unlocked levels show completedTexture from the start.
        if (PlayerData.CheckLevelUnlocked(levelID))
            guiTexture.texture = completedTexture;
    }

    void Update()
    {
        CheckGesture();

        if (ScreenFader.fadeState == FadeState.FadedOut && loadingThisLevel)
        {
            loadingTex.SetActive(true);
            // The scene name is the GameObject's name, so each button must be named exactly like
            // its scene.
            Application.LoadLevel(gameObject.name);
        }

        if (playerHere)
            text.fontSize = 24;
        else
            text.fontSize = 16;
    }

    void CheckGesture()
    {
        if (!PlayerData.CheckLevelUnlocked(levelID))
            return;

        if (guiTexture.HitTest(GestureHandler.gesturePosition))
        {
            if (GestureHandler.gestureState == GestureState.Completed && playerHere == false)
            {
                Instantiate(buttonSound);
                // Siblings are found through the parent, so all map buttons must share it.
                foreach (MapButton obj in transform.parent.gameObject.GetComponentsInChildren<MapButton>())
                {
                    if (obj != this)
                    {
                        obj.playerIcon.SetActive(false);
                        obj.playerHere = false;
                    }
                }
                playerIcon.SetActive(true);
                playerHere = true;

            }
            else if (GestureHandler.gestureState == GestureState.Completed)
            {
                playerIcon.SetActive(false);
                GameObject.Find("Compass").SetActive(false);

                Instantiate(roarSound);
                ScreenFader.fadeState = FadeState.FadingOut;
                loadingThisLevel = true;
            }
        }
    }
}
