/*
 * Drives the single player object. Each frame Update reads touch gestures over the player to start
 * ducking, blocking or running. CheckPlayerState then sets GlobalSettings.scrollSpeed for the
 * current state and counts timed states back to Walking through the shared actionTimer. Attacks,
 * stomp, jump and beam charge each set a state and an animator trigger. Coroutines then deal
 * damage or move hitboxes partway through the animation. Other scripts can read playerState
 * directly because it is static.
 */
using UnityEngine;
using System.Collections;

public enum PlayerState {Ducking, Jumping, Walking, Running, Blocking, Charging, Beaming, Stomping, Attacking, Colliding, Slowed, Dead, AtBoss}

public class PlayerControl : MonoBehaviour {
	/// <summary>
	/// Holds the first PlayerControl that wakes; any later copy is destroyed in Awake.
	/// </summary>
	private static PlayerControl playerInstance;
	/// <summary>
	/// Static, so the state is shared by every instance. Awake resets it to Walking.
	/// </summary>
	public static PlayerState playerState = PlayerState.Walking;
	
	public RuntimeAnimatorController bossController;
	
	public GameObject stompSound;
	public GameObject beamChargeSound;
	public GameObject beam;
	public GameObject stompBox;
	public GameObject jumpBox;
	public GameObject damageAnimation;
	
	public float jumpTime = 0.5f;
	public float runningTime = 3f;
	public float maxEnergy;
	public float energy; //set to 0-maxEnergy
	public float distanceFromGround = 1.0f;
	
	public Animator anim;
	public bool grounded;
	
	private RuntimeAnimatorController levelController;
	private HealthAndShield healthAndShield;
	private bool mouseOnPlayer;
	private bool atMaxEnergy;
	
	/// <summary>
	/// Shared by every timed state; most actions reset it to 0 when they start, and HandleActionEnd
	/// and HandleBeam reset it when they finish.
	/// </summary>
	private float actionTimer;
	private float tapTimer;
	private float beamTimer;
	/// <summary>
	/// Copied from the beam prefab's BeamAttack.deathTime in Start; it sets how long Beaming lasts.
	/// </summary>
	private float beamTime;
	
	/// <summary>
	/// Also resets totalDistanceTravelled to 500 and the state to Walking, including when a
	/// duplicate wakes.
	/// </summary>
	protected void Awake () {
		//Make this gameobject the Player instance
		if (playerInstance == null) {
			playerInstance = this;
		} else if (playerInstance != this) {
			Destroy (gameObject);
		}
		
		GlobalSettings.totalDistanceTravelled = 500;
		
		playerState = PlayerState.Walking;
	}
	
	void Start () {
		// Keeps the player across scene loads; a new scene's copy is then removed by the check in
		// Awake.
		DontDestroyOnLoad (gameObject);
		beamTime = beam.GetComponent<BeamAttack>().deathTime;
		healthAndShield = this.GetComponent<HealthAndShield>();
		anim = this.GetComponent<Animator>();
		// Remembers the starting controller so that CheckRunAndBeamAnim can tell when AtBoss has
		// swapped in bossController.
		levelController = anim.runtimeAnimatorController;
	}
	
	void Update () {		
		//check if mouse is over player
		mouseOnPlayer = GestureHandler.OnTouchOver(this.gameObject, 100);
		
		if (mouseOnPlayer) {
			// New gestures are read only while Walking or Running, so duck, block or run cannot
			// interrupt an attack, jump or beam.
			if (playerState == PlayerState.Walking || playerState == PlayerState.Running) {
				CheckDuck();
				CheckBlock();
				CheckRun();
			}
		}
		
		//reset mouse on player on gesture completion
		if (GestureHandler.gestureState == GestureState.Completed || GestureHandler.gestureState == GestureState.SwipeCompleted) {
			mouseOnPlayer = false;
		}
		
		// Runs after the gesture checks, so a state set this frame gets its scroll speed in the
		// same frame.
		CheckPlayerState();
		FindGround();
		
		// Die guards on Dead, so the Kill trigger fires only once even though this is checked
		// every frame.
		if (healthAndShield.dead) {
			Die();
		}
		
		//Shoot beam
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("ChargeBeam")) {
			ShootBeam();
		}
	}
	
	/// <summary>
	/// Clears the Running and FiringBeam bools, but does nothing once the controller is no longer
	/// the level one.
	/// </summary>
	void CheckRunAndBeamAnim() {
		if (anim.runtimeAnimatorController != levelController) {
			return;
		}
		
		bool running = anim.GetBool("Running");
		bool firingBeam = anim.GetBool("FiringBeam");
		
		if (running) {
			anim.SetBool("Running", !running);
		}
		
		if (firingBeam) {
			anim.SetBool("FiringBeam", !firingBeam);
		}
	}
	
	void CheckRun() {
		// A double tap over the player starts running; HandleActionEnd ends it after runningTime.
		if (GestureHandler.gestureState == GestureState.Tapping && GestureHandler.tapCount == 2) {
			anim.SetBool("Running", true);
			playerState = PlayerState.Running;
		}
	}
	
	void CheckDuck() {
		if (GestureHandler.gestureState != GestureState.SwipeCompleted) {
			return;
		}
		
		// Only a downward swipe ducks; a swipe with zero or upward y does nothing here.
		if (GestureHandler.touchDelta.y < 0) {
			actionTimer = 0;
			playerState = PlayerState.Ducking;
			anim.SetTrigger("Duck");
			CheckRunAndBeamAnim();
		}
	}
	
	void CheckBlock() {
		if (GestureHandler.gestureState == GestureState.Holding) {
			anim.SetBool("Defending", true);
			playerState = PlayerState.Blocking;
			CheckRunAndBeamAnim();
		}
	}
	
	void ChargeBeam() {
		actionTimer = 0;
		Instantiate(beamChargeSound);
		anim.SetTrigger("ChargeBeam");
		playerState = PlayerState.Charging;
		GlobalSettings.scrollSpeed = 0;
	}
	
	void ShootBeam() {
		// Counts from the 0 that ChargeBeam set. For example, with a 1.2 s clip at 60 fps, firing
		// starts on about the 72nd frame.
		actionTimer += Time.deltaTime;
		
		//Wait until full animation is finished
		if (actionTimer < anim.GetCurrentAnimatorStateInfo(0).length) {
			return;
		}
		
		anim.SetBool("FiringBeam", true);
		
		//Spawn the beam
		if (playerState != PlayerState.Beaming) {
			Instantiate(beam, GameObject.Find(this.gameObject.name + "/PlayerBeamLauncher").transform.position, Quaternion.identity);
			actionTimer = 0;
		}
		
		playerState = PlayerState.Beaming;
		// The beam uses up all of the energy.
		energy = 0;
	}
	
	//Attacking
	void Punch(GameObject target) {
		SetUpAttack(target.transform);
		anim.SetTrigger("Punch");
		StartCoroutine("SignalPunch", target);
	}
	
	void Claw(GameObject target) {
		SetUpAttack(target.transform);
		anim.SetTrigger("Claw");
		StartCoroutine("SignalClaw", target);
	}
	
	void Headbutt(GameObject target) {
		SetUpAttack(target.transform);
		anim.SetTrigger("Headbutt");
		StartCoroutine("SignalHeadbutt", target);
	}
	
	/// <summary>
	/// The Attacking state is then held for the current clip's length by HandleActionEnd.
	/// </summary>
	void SetUpAttack(Transform trans) {
		actionTimer = 0;
		playerState = PlayerState.Attacking;
	}

	void Stomp() {
		actionTimer = 0;
		anim.SetTrigger("Stomp");
		playerState = PlayerState.Stomping;
		StartCoroutine("SignalStomp");
		CheckRunAndBeamAnim();
	}
	
	void Jump() {
		// grounded comes from the previous frame's FindGround, so the player cannot jump in
		// midair.
		if (!grounded) {
			return;
		}
		
		anim.SetTrigger("Jump");
		playerState = PlayerState.Jumping;
		StartCoroutine("SignalJump");
		CheckRunAndBeamAnim();
	}
	
	IEnumerator SignalStomp() {
		// The delay is half the state length read when the coroutine starts; an 0.8 s clip gives
		// 0.4 s.
		yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length * 0.5f);
		Camera.main.GetComponent<CameraShake>().shake = 0.25f;
		// SendMessage calls any Move method on the stompBox components.
		stompBox.SendMessage("Move");
		Instantiate(stompSound);
	}
	
	IEnumerator SignalPunch(GameObject target) {
		yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length * 0.45f);
		Camera.main.GetComponent<CameraShake>().shake = 0.25f;
		// Deals 20 damage through any AddDamage method on the target's components.
		target.SendMessage("AddDamage", 20);
	}
	
	IEnumerator SignalClaw(GameObject target) {
		yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length * 0.4f);
		target.SendMessage("AddDamage", 20);
	}
	
	IEnumerator SignalHeadbutt(GameObject target) {
		yield return new WaitForSeconds(anim.GetCurrentAnimatorStateInfo(0).length * 0.5f);
		target.SendMessage("AddDamage", 20);
	}
	
	IEnumerator SignalJump() {
		// The force is applied at once. FindGround switches gravity back to 2 once the ground ray
		// misses.
		rigidbody2D.AddForce(Vector2.up * 1000);
		jumpBox.SendMessage("Move");
		yield return null;
	}
		
	/// <summary>
	/// Walking scrolls at 2, Running at 4, Jumping at 3, Slowed at 0.5 and every other state at 0.
	/// Charging, Colliding, Slowed, Dead and AtBoss have no timed exit here.
	/// </summary>
	void CheckPlayerState() {	
		switch (playerState){
		case PlayerState.Walking:
			GlobalSettings.scrollSpeed = 2;
			CheckRunAndBeamAnim();
			break;
		case PlayerState.Attacking:
			GlobalSettings.scrollSpeed = 0;
			HandleActionEnd(anim.GetCurrentAnimatorStateInfo(0).length);
			break;
		case PlayerState.Running:
			GlobalSettings.scrollSpeed = 4;
			HandleActionEnd(runningTime);
			break;
		case PlayerState.Jumping:
			GlobalSettings.scrollSpeed = 3;
			HandleActionEnd(jumpTime);
			break;
		case PlayerState.Ducking:
			GlobalSettings.scrollSpeed = 0;
			HandleActionEnd(anim.GetCurrentAnimatorStateInfo(0).length);
			break;
		case PlayerState.Charging:
			GlobalSettings.scrollSpeed = 0;
			break;
		case PlayerState.Beaming:
			GlobalSettings.scrollSpeed = 0;
			HandleBeam(beamTime);
			break;
		case PlayerState.Stomping:
			GlobalSettings.scrollSpeed = 0;
			HandleActionEnd(anim.GetCurrentAnimatorStateInfo(0).length);
			break;
		case PlayerState.Blocking:
			GlobalSettings.scrollSpeed = 0;
			HandleBlock();
			break;
		case PlayerState.Colliding:
			GlobalSettings.scrollSpeed = 0;
			break;
		case PlayerState.Slowed:
			GlobalSettings.scrollSpeed = 0.5f;
			break;
		case PlayerState.Dead:
			GlobalSettings.scrollSpeed = 0;
			break;
		case PlayerState.AtBoss:
			// Reassigned on every frame spent in AtBoss.
			anim.runtimeAnimatorController = bossController;
			GlobalSettings.scrollSpeed = 0;
			break;
		// Every enum value has its own case, so only a value cast from an integer outside the enum
		// lands here.
		default:
			playerState = PlayerState.Walking;
			break;
		}
	}
	
	void HandleBlock() {
		// This is true only on the release frame, and a release anywhere ends the block, not just
		// over the player.
		if (Input.GetMouseButtonUp(0)) {
			healthAndShield.invincible = false;
			playerState = PlayerState.Walking;
			anim.SetBool("Defending", false);
			anim.SetTrigger("ExitDefend");
			return;
		}
		
		// Reapplied every frame while blocking and cleared only when the button is released.
		healthAndShield.invincible = true;
		GlobalSettings.scrollSpeed = 0;
	}
	
	void HandleBeam(float time) {
		actionTimer += Time.deltaTime;
		
		if (actionTimer > time) {
			actionTimer = 0;
			playerState = PlayerState.Walking;
			anim.SetBool("FiringBeam", false);
		}
	}
	
	void HandleActionEnd(float time) {
		actionTimer += Time.deltaTime;
		
		// Uses strict greater-than. With jumpTime 0.5 and 0.2 s frames, the timer reads 0.2, 0.4
		// and 0.6, so Jumping ends on the third frame.
		if (actionTimer > time) {
			actionTimer = 0;
			playerState = PlayerState.Walking;
		}
	}	
	
	void FindGround() {
		Vector2 player = new Vector2(this.transform.position.x, this.transform.position.y);
		// Casts down from the player's position for distanceFromGround units, against layer 9
		// only.
		RaycastHit2D ground = Physics2D.Raycast(player, -Vector2.up, distanceFromGround, 1 << 9);
		
		if (ground.collider) {
			// While on the ground, gravity is off and velocity is zeroed every frame.
			rigidbody2D.gravityScale = 0;
			rigidbody2D.velocity = Vector2.zero;
			grounded = true;
		} else {
			rigidbody2D.gravityScale = 2;
			grounded = false;
		}
	}
	
	void Die() {
		if (playerState != PlayerState.Dead) {
			anim.SetTrigger("Kill");
			playerState = PlayerState.Dead;
		}
	}
	
	void QueDamage() {
		// Spawns the damage effect one unit to the right of the player.
		Vector3 pos = new Vector3(transform.position.x + 1, transform.position.y, transform.position.z);
		Instantiate(damageAnimation, pos, Quaternion.identity);
		anim.SetTrigger("Hit");
	}
	
	void AddEnergy(float amount) {
		// A single addition can go past maxEnergy; with a max of 100, energy 95 plus 10 gives 105,
		// and the next call clamps it to 100.
		if (energy < maxEnergy) {
			energy += amount;
			
			// Fires only when the energy lands exactly on a multiple of 25; 20 plus 5 triggers it,
			// 20 plus 10 does not.
			if (energy % 25 == 0) {
				GameObject.Find("PlayerHealthGUI").SendMessage("ChangeBeamTexture");
			}
		} else {
			energy = maxEnergy;
		}
	}
}
