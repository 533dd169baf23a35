/*
 * Eases the camera toward its rest position each frame; once nearly there it snaps into place,
 * enables shake and removes itself.
 */
using UnityEngine;

public class OpeneingPan : MonoBehaviour {
	public float panFactor;
	private Vector3 stillPos = new Vector3(0,0,-10);

	void Update () {
		Vector3 dest = Vector3.Lerp(transform.position,stillPos,Time.deltaTime);

		transform.position = dest;

		if(transform.position.x <= 0.01){
			transform.position = stillPos;
			GetComponent<CameraShake>().enabled = true;
			Destroy(this);
		}
	}
}
