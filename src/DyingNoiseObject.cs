/*
 * Spawns the assigned sound object, then lets the base Start schedule destruction.
 */
using UnityEngine;

public class DyingNoiseObject : DyingObject
{

    public GameObject sound;

    // Use this for initialization
    protected override void Start()
    {
        Instantiate(sound);
        base.Start();
    }
}
