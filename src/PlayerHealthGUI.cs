/*
 * Adds a beam button to the inherited health display. Clicking it sends ChargeBeam to the tracked
 * object and resets the icon to the first texture, but only when energy equals maxEnergy and the
 * player is walking or running. Each call to ChangeBeamTexture advances the icon one step through
 * beamTextures.
 */
using UnityEngine;

public class PlayerHealthGUI : HealthGUI
{
    public GUIStyle beamIconStyle;
    private int currentBeamTexture;
    public Texture2D[] beamTextures;

    PlayerControl player;

    // Use this for initialization
    protected override void Start()
    {

        // objectName is inherited, and the named object must exist and carry PlayerControl when
        // Start runs.
        player = GameObject.Find(objectName).GetComponent<PlayerControl>();

        base.Start();
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }

    protected override void OnGUI()
    {

        base.OnGUI();

        float width = Screen.width * 0.06f;
        float height = width;
        // A square button, 6% of the screen width per side, placed by the inherited percentage
        // fields.
        Rect button = new Rect(Screen.width * buttonLeftPercent,
                               Screen.height * buttonTopPercent,
                               width, height);

        if (GUI.Button(button, GUIContent.none, beamIconStyle))
        {
            // Requires exact equality with maxEnergy, so a partial charge does nothing.
            if (player.energy == player.maxEnergy && (PlayerControl.playerState == PlayerState.Walking || PlayerControl.playerState == PlayerState.Running))
            {
                GameObject.Find(objectName).SendMessage("ChargeBeam");
                beamIconStyle.normal.background = beamTextures[0];
                currentBeamTexture = 0;
            }
        }
    }

    void ChangeBeamTexture()
    {
        currentBeamTexture++;
        beamIconStyle.normal.background = beamTextures[currentBeamTexture];
    }

}
