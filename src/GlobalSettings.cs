/*
 * Holds static state shared across scripts: the scroll speed that spawners and triggers read to
 * move or halt, a running distance total that block spawning adds to, and helpers that pin or free
 * screen rotation. Each orientation helper sets the four autorotate flags first and the
 * orientation last, and LevelGenerator calls the landscape lock when a level wakes.
 */
using UnityEngine;

public class GlobalSettings {
	
	// vars for storage of various things that dont deserve their own gameobject
	public const float UV_MULTIPLIER = 0.04f; //0.04f is the uv width for the final tilesheet
	/// <summary>
	/// Spawners stop spawning while this is zero or less.
	/// </summary>
	public static float scrollSpeed = 2.0f; // level scroll speed globaly, higher value faster
	public static float totalDistanceTravelled;
	public static bool sfxOff;
	public static bool musicOff;
	
	//functions related to screen orientation control
	public static void LockLandescape(){
		Screen.autorotateToLandscapeRight = true; 
		Screen.autorotateToLandscapeLeft = true; 
			Screen.autorotateToPortrait=false;
			Screen.autorotateToPortraitUpsideDown=false;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	public static void LockPortrait(){
		Screen.autorotateToLandscapeRight = false; 
		Screen.autorotateToLandscapeLeft = false; 
		Screen.autorotateToPortrait=true;
		Screen.autorotateToPortraitUpsideDown=true;
		Screen.orientation = ScreenOrientation.Portrait;
	}
	public static void UnlockView(){
		Screen.autorotateToLandscapeRight = true; 
		Screen.autorotateToLandscapeLeft = true; 
		Screen.autorotateToPortrait=true;
		Screen.autorotateToPortraitUpsideDown=true;
		Screen.orientation = ScreenOrientation.AutoRotation;
	}

	}
