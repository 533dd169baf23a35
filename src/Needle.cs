/*
 * Points a compass needle at the map button where the player marker sits. Each frame it moves to
 * its parent's position, converted from viewport to world space. It then finds the selected
 * MapButton under its grandparent and turns toward it about the z axis.
 */
using UnityEngine;

public class Needle : MonoBehaviour
{

    private GameObject levelSelect;
    private Vector3 pointToLookat;

    // Use this for initialization
    void Start()
    {
        // Map buttons are looked up under the grandparent.
        levelSelect = transform.parent.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Camera.main.ViewportToWorldPoint(transform.parent.position);
        foreach (MapButton map in levelSelect.GetComponentsInChildren<MapButton>())
        {
            // If no button is selected, pointToLookat keeps its last value, which starts as the
            // zero vector.
            if (map.playerHere)
            {
                pointToLookat = Camera.main.ViewportToWorldPoint(map.transform.position);
            }
        }

        float angle = Mathf.Atan2((pointToLookat.y - transform.position.y), (pointToLookat.x - transform.position.x)) * Mathf.Rad2Deg;
        Quaternion angleToTurnTo = Quaternion.AngleAxis(angle, Vector3.forward);

        // Using Time.deltaTime as the Slerp fraction covers part of the remaining angle each
        // frame, so the needle eases toward its target.
        transform.rotation = Quaternion.Slerp(transform.rotation, angleToTurnTo, Time.deltaTime);

    }
}
