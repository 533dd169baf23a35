/*
 * Opens the pause menu when the Quit button is held or the app is paused, but never once the death
 * menu is showing.
 */
using UnityEngine;

public class PauseListener : MonoBehaviour {
	private DeathMenu deathMenu;

	void Start(){
		deathMenu = GameObject.Find("DeathListener").GetComponent<DeathMenu>();
	}

	void Update ()
	{
		if(deathMenu.enabled){
			return;
		}
		if(Input.GetButton("Quit")){
			GetComponent<PauseMenu>().enabled = true;
		}
	}
	void OnApplicationPause(bool pauseStatus) {
		if(deathMenu && deathMenu.enabled){
			//don't try to pause if we have died
			return;
		}
		if(pauseStatus){
			GetComponent<PauseMenu>().enabled = true;
		}
	}

}
