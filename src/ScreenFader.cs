/*
 * Fades a full-screen white texture's alpha down at scene start and up when another script sets
 * FadingOut. Progress is published through the static fadeState, which other scripts read.
 * FadedOut lasts one frame before Update turns it into None.
 */
using UnityEngine;
public enum FadeState{
	FadingIn,
	FadingOut,
	None,
	FadedOut,
	FadedIn
}
public class ScreenFader : MonoBehaviour {
	public float fadeFactor;
	public static FadeState fadeState =FadeState.None;
	private float alpha;
	// Use this for initialization
	void Start () {
		fadeState = FadeState.FadingIn;
	}
	
	// Update is called once per frame
	void Update () {
		switch (fadeState){
			case FadeState.FadingIn:FadeIn();break;
			case FadeState.FadingOut:FadeOut();break;
			case FadeState.FadedOut:fadeState=FadeState.None;break;

		}
	}
	void FadeIn(){
		alpha = guiTexture.color.a - fadeFactor* Time.deltaTime;
		guiTexture.color = new Color(1,1,1,alpha);
		if(alpha<0){
			fadeState = FadeState.FadedIn;

		}
	}
	void FadeOut(){
		alpha = guiTexture.color.a + fadeFactor* Time.deltaTime;
		guiTexture.color = new Color(1,1,1,alpha);
		if(alpha >1){
			fadeState = FadeState.FadedOut;
		}
	}
}
