/*
 * Starts three quarters across and halfway up the viewport, ten units from the camera, then
 * follows the first touch at z 0.
 */
using UnityEngine;

public class BeamRecutile : MonoBehaviour {

	void Start () {
		transform.position = Camera.main.ViewportToWorldPoint(new Vector3(0.75f,0.5f,10));
	
	}
	void Update () {
		if (Input.touchCount >0)
		{
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			transform.position = new Vector3(mousePos.x,mousePos.y,0);
		}

	}
}
