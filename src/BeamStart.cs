/*
 * Places the beam's start effect at offset and turns it each frame toward the PlasmaBeamEnd found
 * under the same parent, easing the rotation with Slerp at lerpSpeed per second.
 */
using UnityEngine;

public class BeamStart: MonoBehaviour 
{
	public Vector3 offset;
	public float lerpSpeed = 10;
    private Transform beamEnd;
	
	void Start()
	{		
		// Start throws unless a PlasmaBeamEnd is found under the parent.
		beamEnd = transform.parent.GetComponentInChildren<PlasmaBeamEnd>().transform;
		
		transform.position += offset;
	}
	
	void Update()
	{		
		Vector3 direction = Vector3.Normalize(beamEnd.position - transform.position);
		// Angle of the direction in the XY plane; an end straight above gives 90 degrees.
		float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
		Quaternion rot = Quaternion.AngleAxis(angle, Vector3.forward);
		
		transform.localRotation = Quaternion.Slerp(transform.localRotation, rot, lerpSpeed * Time.deltaTime);
	}
	
}
