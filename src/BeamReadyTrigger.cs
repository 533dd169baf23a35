/*
 * Freezes the game and shows a button once the player's energy is exactly full; clicking it
 * resumes time and removes the trigger, so the prompt appears only once.
 */
using UnityEngine;

public class BeamReadyTrigger : MonoBehaviour {
	public string message;
	public GUIStyle style;
	private bool messageVisable;
	public PlayerControl player;
	void Update () {
		if(player.energy == player.maxEnergy){
			Time.timeScale = 0;
			messageVisable = true;
		}
	}
	void OnGUI(){
		if(!messageVisable){
			return;
		}
		Rect buttonRect = new Rect(Screen.width*0.5f,Screen.height*0.5f,Screen.width*0.25f,Screen.height*0.25f);

		if (GUI.Button(buttonRect,message,style)){
			Time.timeScale = 1;
			Destroy(gameObject);

		}
	}
}
