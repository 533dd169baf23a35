/*
 * Runs a short-lived beam from its own transform, lowered one unit, adding a sound and a reticle
 * child and destroying itself after deathTime. Each physics step Aim turns the pointer into a
 * direction and sets the beam end 50 units along it.
 */
using UnityEngine;

public class BeamAttack : Beam {
	public float deathTime;
	public GameObject playerRecutile;
	private GameObject recutileInstance;
	private Vector3 lastFrameDirection = new Vector3(0.5f,0.5f);
	protected override void Awake(){
		beamLauncher = transform;
		beamLauncher.position -= Vector3.up;
		base.Awake();
	}
	protected override void Start(){

		Instantiate(beamSound);
		recutileInstance = Instantiate(playerRecutile) as GameObject;
		recutileInstance.transform.parent = transform;
		base.Start();
		beamEndInstance.transform.position = beamLauncher.position + Vector3.right*20;
		Destroy(gameObject,deathTime);


	}
	void FixedUpdate(){
		Aim();
	}
	protected override void Update(){
		base.Update();



	}
	void Aim(){
		Vector3 mousePositon= Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector3 target = new Vector3(mousePositon.x,mousePositon.y,0);
		Vector3 direction = Vector3.Normalize(target-beamLauncher.position);

		// find angle between horzontal and mouse position
		float angle = Mathf.Atan2(direction.y , direction.x)* Mathf.Rad2Deg;
		// Aims more than 45 degrees off horizontal reuse the last accepted direction; the
		// unnormalised default gives about 35 units.
		if(angle >45 || angle <-45){

			direction = lastFrameDirection;
		}else{
			lastFrameDirection = direction;
		}
		beamEndPos = beamLauncher.position + direction*50;
		
	}


}
