/*
 * Keeps the score with a combo multiplier: each award raises the multiplier by one before scaling
 * the points, and a gap longer than the time limit drops it to zero. Every fifth combo step spawns
 * an icon showing the multiplier.
 */
using UnityEngine;

public class PlayerScore : MonoBehaviour {
	public int points;
	public int multiplier;
	public GameObject multiplierIcon;
	public GUIStyle style;
	private float multiplierTimer;
	public float multiplierTimeLimit = 2.5f;
	private char[] seperators = {' '};

	void Update(){
		if(multiplier<1){
			return;
		}
		multiplierTimer +=Time.deltaTime;
		if(multiplierTimer > multiplierTimeLimit){
			multiplier =0;
		}
	}
	public void AddPoints(int amount){
		// reset multiplier timer
		multiplierTimer = 0;
		multiplier++;
		// Example: three quick awards of 10 give 10, 20 and 30, totalling 60.
		points+=amount*multiplier;
		// show multiplier
		if(multiplier %5==0){
			GameObject icon = Instantiate(multiplierIcon) as GameObject;
			icon.GetComponent<MultiplierIcon>().text = "X"+multiplier.ToString();
		}
	}

	public void ResetMultiplier(){
		multiplier = 0;
	}

	void OnGUI(){
		string [] levelName = Application.loadedLevelName.Split(seperators);
		foreach(string val in levelName){
			if(val == "Boss"){
				// dont show points
				return;
			}
		}
		Rect displayRect = new Rect(Screen.width*0.7f,Screen.height*0.075f,Screen.width*0.25f,Screen.height*0.125f);
		GUI.Box(displayRect,points.ToString(),style);

	}
}
