/*
 * Shakes the object around the local position it had when enabled, for as long as shake stays
 * positive.
 */
using UnityEngine;

public class CameraShake: MonoBehaviour {
	
	
	private Vector3 originalPos;
	public float shakeAmount = .7f;
	public float decreaseFactor = 1;
	public float shake;
	public float timeStamp;
	
	void OnEnable()
	{
		originalPos = transform.localPosition;
	}
	
	void Update()
	{
		
		
		timeStamp = Time.deltaTime;
		// shake counts down time; for example, shake 0.5 with decreaseFactor 1 lasts half a
		// second, each frame offset by a random point within shakeAmount.
		if(shake > 0)
		{
			transform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
			shake -= timeStamp * decreaseFactor;
		}else
		{
			shake = 0;
			transform.localPosition = originalPos;
		}
	}

}
