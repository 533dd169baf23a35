/*
 * Pulses the GUITexture's alpha as |sin(time × factor)|, going from clear to opaque and back every
 * π/factor seconds.
 */
using UnityEngine;

public class Flash : MonoBehaviour {
	
	public float factor;
	
	void Update()
	{
		float alphaVal = Mathf.Abs(Mathf.Sin(Time.time * factor));
		guiTexture.color = new Color(1, 1, 1, alphaVal);
	}
}
