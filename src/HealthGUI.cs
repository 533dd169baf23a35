/*
 * Draws health and shield bars for the object named objectName, plus an overlay box, using OnGUI.
 * Start fixes how many pixels one percent fills and finds the object's HealthAndShield. Update
 * rescales both bars from the current percentages and recomputes their height. OnGUI draws the
 * shield over the health bar from the same corner and draws nothing while the screen fades out.
 */
using UnityEngine;


public class HealthGUI : MonoBehaviour {
		
	//vars
	
	public string objectName;
	
	public GUIStyle healthBarStyle;
	public GUIStyle shieldBarStyle;
	
	public float barWidthPercent;
	public float barHeightPercent;

    public float barLeftPercent = .1f;
    public float barTopPercent = .1f;
    public float buttonLeftPercent = .1f;
    public float buttonTopPercent = .1f;

    public GUIStyle overlayStyle;
    public float overlayLeftPercent = .1f;
    public float overlayTopPercent = .1f;

	protected float barHeight;
	protected float healthWidth;
	protected float shieldWidth;
	protected float onePercentOfBar;
	
	protected HealthAndShield objectHS;

	//methods
	protected virtual void Start()
	{
		healthWidth	= Screen.width * barWidthPercent;
		shieldWidth	= Screen.width * barWidthPercent;
		// Fixed at Start: a 1000 px screen with barWidthPercent 0.3 gives a 300 px bar, 3 px per
		// percent, so 50% health is 150 px.
		onePercentOfBar = healthWidth * .01f;
		
		// A scene object named objectName with a HealthAndShield must exist when Start runs, or
		// this throws.
		objectHS = GameObject.Find(objectName).GetComponent<HealthAndShield>();
		healthWidth = objectHS.GetHealthPercentage() * onePercentOfBar;
		shieldWidth = objectHS.GetShieldPercentage() * onePercentOfBar;
		
	}
	
	
	protected virtual void Update () 
	{

		healthWidth = objectHS.GetHealthPercentage() * onePercentOfBar;
		shieldWidth = objectHS.GetShieldPercentage() * onePercentOfBar;
			
		barHeight = Screen.height * barHeightPercent;
		
	}
	
	
	
	
	protected virtual void OnGUI()
	{
	    if (ScreenFader.fadeState == FadeState.FadingOut || ScreenFader.fadeState == FadeState.FadedOut)
	        return;

		Rect healthRect = new Rect(Screen.width * barLeftPercent, Screen.height * barTopPercent, healthWidth , barHeight);
		GUI.Box(healthRect, GUIContent.none, healthBarStyle);

		Rect shieldRect = new Rect(Screen.width * barLeftPercent, Screen.height * barTopPercent, shieldWidth, barHeight);
		GUI.Box(shieldRect, GUIContent.none, shieldBarStyle);


        // The overlay is 30% of screen width and a third as tall, and its top sits half its height
        // above the bars' top edge.
        float width = Screen.width * .3f;
        float height = width / 3f;
        Rect overlayRect = new Rect(Screen.width * overlayLeftPercent, Screen.height * barTopPercent - height * .5f,
                               width, height);
        GUI.Box(overlayRect, GUIContent.none, overlayStyle);
		
	}
	
	
	
	
}
