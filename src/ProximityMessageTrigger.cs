/*
 * Drifts left at a share of the scroll speed, scaled by frame time, so it halts while time is
 * frozen. When an object with the target tag touches it, time freezes and a styled button with no
 * label appears. Clicking that button resumes time and destroys the trigger.
 */
using UnityEngine;

public class ProximityMessageTrigger : MonoBehaviour {

	public float speedPercent;
	public string message;
	public string target;
	public GUIStyle style;
	private bool messageVisable;


	void Update () {
		float curSpeed = GlobalSettings.scrollSpeed*speedPercent;
		transform.position += Vector3.left*curSpeed*Time.deltaTime;

	}
	protected virtual void OnTriggerEnter2D(Collider2D col){

		if(col.gameObject.tag != target){
			return;
		}


		Time.timeScale = 0;
		messageVisable = true;
	}
	void OnGUI(){
		if(!messageVisable){
			return;
		}
		Rect buttonRect = new Rect(Screen.width*0.5f,Screen.height*0.5f,Screen.width*0.25f,Screen.height*0.25f);

		if (GUI.Button(buttonRect,string.Empty,style)){
			Time.timeScale = 1;
			Destroy(gameObject);

		}
	}
}
