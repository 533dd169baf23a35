/*
 * Freezes time on every frame while the bullet exists and shows the Hold hand hint and a GUI box.
 * A tap latches held, which resumes time and hides the hand for good.
 */
using UnityEngine;

public class TutorialBullet : Bullet {

	private bool held;
	public GUIStyle style;
	
	Hand hand;
	
	protected override void Start () {
		hand = GameObject.Find("Hand").GetComponent<Hand>();
		
		base.Start();
	}
	
	
	protected override void Update () {
		// The base update runs every frame, even while the tutorial has time frozen.
		base.Update();
		
		if (held) {
			return;
		}
		
		Time.timeScale = 0;
		
		Hand.anim = AnimationType.Hold;
		hand.SetAlpha(1);
		
		if (GestureHandler.gestureState == GestureState.Tapping) {
			held = true;
			Time.timeScale = 1;
			hand.SetAlpha(0);
		}
	}
	
	void OnGUI () {
		if (held) {
			return;
		}
		
		Rect rect = new Rect(Screen.width * 0.5f, Screen.height * 0.5f, Screen.width * 0.25f, Screen.height * 0.25f);
		GUI.Box(rect, string.Empty, style);
	}
}
