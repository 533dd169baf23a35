/*
 * Draws a vertical health bar, a shield bar and an overlay for the named object. Start launches a
 * coroutine that waits one second, finds the object's HealthAndShield and works out how many
 * pixels one percent of the bar is. Until it sets scaled, Update leaves the heights alone. After
 * that, Update turns the percentages into heights each frame, and OnGUI draws both bars from the
 * same top-left point, then the overlay.
 */
using UnityEngine;
using System.Collections;

public class VerticalHealthGUI : MonoBehaviour
{

    public GUIStyle healthBarStyle;
    public GUIStyle shieldBarStyle;
    public GUIStyle overlayStyle;


    public string objectName;
    public float overlayWidthPercentage;
    public float overlayHeightPercentage;
    public float barWidthPercent;
    public float barHeightPercent;
    protected float barWidth;
    protected float healthHeight;
    protected float shieldHeight;
    protected float onePercentOfBar;
    protected HealthAndShield objectHS;
    public float barLeftPercent = 0.1f;
    public float barTopPercent = 0.1f;
    public float overlayLeftPercent = 0.1f;
    public float overlayTopPercent = 0.1f;

    private bool scaled;

    protected virtual void Start()
    {
        StartCoroutine("ScaleBar");
    }

    protected virtual void Update()
    {
        if (!scaled)
            return;

        // Percentages are read as 0 to 100. onePercentOfBar is a hundredth of the full height, so
        // 50% of a 200-pixel bar gives 100 pixels.
        healthHeight = objectHS.GetHealthPercentage() * onePercentOfBar;
        shieldHeight = objectHS.GetShieldPercentage() * onePercentOfBar;

        barWidth = Screen.width * barWidthPercent;
    }

    protected virtual void OnGUI()
    {
        // Both bars share a top edge and grow downward, since GUI y increases downward.
        Rect healthBox = new Rect(Screen.width * barLeftPercent, Screen.height * barTopPercent,
                                  barWidth, healthHeight);
        GUI.Box(healthBox, GUIContent.none, healthBarStyle);

        Rect shieldBox = new Rect(Screen.width * barLeftPercent, Screen.height * barTopPercent,
                                  barWidth, shieldHeight);
        // Drawn after health, so the shield box covers it where they overlap.
        GUI.Box(shieldBox, GUIContent.none, shieldBarStyle);

        float overlayWidth = Screen.width * overlayWidthPercentage;
        float overlayHeight = Screen.height * overlayHeightPercentage;

        // The overlay is vertically centred on overlayTopPercent rather than hung from it.
        Rect overlayBox = new Rect(Screen.width * overlayLeftPercent,
                                   Screen.height * overlayTopPercent - overlayHeight * 0.5f,
                                   overlayWidth, overlayHeight);
        GUI.Box(overlayBox, GUIContent.none, overlayStyle);
    }

    IEnumerator ScaleBar()
    {
        // During this second the heights are still zero, so OnGUI draws empty bars.
        yield return new WaitForSeconds(1);

        healthHeight = Screen.height * barHeightPercent;
        shieldHeight = Screen.height * barHeightPercent;

        // For example, a 480-pixel screen with barHeightPercent 0.5 gives a 240-pixel bar and 2.4
        // pixels per percent.
        onePercentOfBar = healthHeight * 0.01f;
        // The named object must exist with a HealthAndShield by the time the wait ends.
        objectHS = GameObject.Find(objectName).GetComponent<HealthAndShield>();

        healthHeight = objectHS.GetHealthPercentage() * onePercentOfBar;
        shieldHeight = objectHS.GetShieldPercentage() * onePercentOfBar;

        scaled = true;
    }
}
