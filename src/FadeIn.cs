/*
 * Fades the GUITexture in from transparent at dampener alpha per second; dampener 0.5 takes about
 * two seconds.
 */
using UnityEngine;

public class FadeIn: MonoBehaviour {
	
	public float dampener;
	
	private float alpha;
	
	void Start()
	{
		guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0);
	}
	
	void Update()
	{
		// Stops once alpha passes 1, so the last colour set keeps an alpha slightly above 1.
		if(alpha > 1)
			return;
		alpha += Time.deltaTime * dampener;
		guiTexture.color = new Color(0.5f, 0.5f, 0.5f, alpha);
	}

}
