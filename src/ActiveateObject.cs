/*
 * Each frame, turns on the single assigned object, or every inactive object in the array when it
 * had any entries at Start.
 */
using UnityEngine;

public class ActiveateObject : MonoBehaviour
{

    bool useArray;
    public GameObject objToActiveate;
    public GameObject[] objsToActivate;

    void Start()
    {
        // The mode is fixed here, so filling the array after Start does not switch modes.
        if (objsToActivate.Length > 0)
            useArray = true;
    }

    void Update()
    {
        if (!useArray)
        {
            if (!objToActiveate.activeSelf)
            objToActiveate.SetActive(true);
        }

        else
        {
            foreach (GameObject go in objsToActivate)
            {
                if (!go.activeSelf)
                    go.SetActive(true);
            }
        }
    }
}
