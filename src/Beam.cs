/*
 * Draws a two-point line from beamLauncher toward beamEndPos and raycasts along it each frame, so
 * the beam stops at the first collider on layersToDetect. Awake creates the start and end effects
 * as children, Start activates them, and Update keeps them at the two ends. Whatever is hit
 * receives AddDamage 10 every frame. A beam named PlayerBeam(Clone) also gives the player 10
 * points per frame for hits that are not on the Ground layer. Subclasses such as PlasmaBeam set
 * beamLauncher and beamEndPos.
 */
using UnityEngine;

public class Beam: MonoBehaviour 
{
	public Sprite groundEffect;
	public Material renderMateral;
	public GameObject beamStart;
	public GameObject beamEnd;    
    public Transform beamLauncher;
    public GameObject beamSound;
    public LayerMask layersToDetect;

	protected GameObject beamEndInstance;
	protected GameObject beamStartInstance;

	protected LineRenderer lineRenderer;
	protected Vector3 beamEndPos;
	

	protected virtual void Awake()
	{    
	    beamStartInstance = Instantiate(beamStart) as GameObject;
	    beamEndInstance = Instantiate(beamEnd) as GameObject;
	    
	    // As children, the effects move, deactivate and get destroyed together with the beam.
	    beamEndInstance.transform.parent = transform;
	    beamStartInstance.transform.parent = transform;	    
	    
	    lineRenderer = GetComponent<LineRenderer>();
	    lineRenderer.material = renderMateral;
	}
		
	protected virtual void Start()
	{
		beamStartInstance.SetActive(true);
		beamEndInstance.SetActive(true);
	}


    protected virtual void Update() 
	{
		lineRenderer.SetPosition(0, beamLauncher.position);
		lineRenderer.SetPosition(1, beamEndPos);
	
		Vector3 direction = beamEndPos - beamLauncher.position;
		Vector2 dir = new Vector2(direction.x, direction.y).normalized;

		// The ray reaches at most 100 units, however far away beamEndPos is.
		RaycastHit2D hit = Physics2D.Raycast(beamLauncher.position, dir, 100, layersToDetect);

		if(hit.collider != null)
		{
			// The stored end is replaced by the hit point, so the next frame's ray aims at where
			// the beam was stopped, not at the original target.
			beamEndPos = new Vector3(hit.point.x, hit.point.y);
			lineRenderer.SetPosition(1, beamEndPos);
			beamEndInstance.GetComponent<SpriteRenderer>().sprite = groundEffect;
			hit.collider.gameObject.SendMessage("AddDamage", 10, SendMessageOptions.DontRequireReceiver);
			if(gameObject.name == "PlayerBeam(Clone)")
			{
				if(hit.collider.gameObject.layer != LayerMask.NameToLayer("Ground"))
					GameObject.Find("Player").SendMessage("AddPoints", 10);
			}

		}

			if(beamStartInstance)
				beamStartInstance.transform.position = beamLauncher.position + Vector3.back;
			
			if(beamEndInstance)
				beamEndInstance.transform.position = beamEndPos;
			

	}



		
}
