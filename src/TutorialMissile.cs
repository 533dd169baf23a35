/*
 * Freezes time when CheckDistanceFromGround reports true, showing the Swipe hint and a GUI box.
 * Any completed swipe latches swiped, resuming time and hiding the hand for good.
 */
using UnityEngine;

public class TutorialMissile : JetMissile {

	bool swiped;
	public GUIStyle style;
	
	Hand hand;
	
	protected override void Start () {
		hand = GameObject.Find("Hand").GetComponent<Hand>();
		
		base.Start();
	}
	
	
	void Update () {
		if (swiped) {
			return;
		}
		
		if (CheckDistanceFromGround()) {
			Time.timeScale = 0;
			
			Hand.anim = AnimationType.Swipe;
			hand.SetAlpha(1);
		}
	
		// Checked even before the pause, so a swipe completed earlier also skips the prompt.
		if (GestureHandler.gestureState == GestureState.SwipeCompleted) {
			swiped = true;
			Time.timeScale = 1;
			hand.SetAlpha(0);
		}
	}
	
	void OnGUI () {
		if (swiped) {
			return;
		}
		
		if (CheckDistanceFromGround()) {
			Rect rect = new Rect(Screen.width * 0.5f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.25f);
			GUI.Box(rect, string.Empty, style);
		}
	}
}
