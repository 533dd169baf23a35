/*
 * Bobs a scene item up and down on a sine of game time, scaled by verticalMovementFactor.
 */
using UnityEngine;

public class Cloud : SceneItem {

	
	// Update is called once per frame
    public float verticalMovementFactor;
	new void Update () {
        base.Update();
        transform.localPosition =
            new Vector3(transform.localPosition.x, Mathf.Sin(Time.time) * verticalMovementFactor, transform.localPosition.z);
	}
}
