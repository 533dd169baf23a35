/*
 * Collects objects entering its trigger whose tag matches any of targetTags. On the next Update it
 * sends each one that still exists AddDamage with damage, then clears the list.
 */
using UnityEngine;
using System.Collections;

public class PlasmaBeamEnd: MonoBehaviour 
{
	bool targetFound;
	bool damageQued;
	public float damage = 3;
	public string[] targetTags;
	
	ArrayList targetsFound;
	
	void Start()
	{
		targetsFound = new ArrayList();
	}


	void Update () 
	{
		SendMessagesToTargets();	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		damageQued = false;
		SearchForTags(col);		
	}

	void SearchForTags(Collider2D col)
	{
		foreach(string x in targetTags)
		{
			if(col.gameObject.tag == x)
			{
				// An object that enters twice before the next Update is listed, and damaged,
				// twice.
				targetsFound.Add(col.gameObject);
				break;
			}
		}
	}
	
	void SendMessagesToTargets()
	{
		foreach(GameObject target in targetsFound)
		{
			// Objects destroyed since entering compare false and are skipped.
			if(target)
				target.SendMessage("AddDamage", damage);
		}
		targetsFound.Clear();
	}

		
}
