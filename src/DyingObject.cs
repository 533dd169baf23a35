using UnityEngine;

public class DyingObject : MonoBehaviour
{

    public float deathTime;

    // Use this for initialization
    protected virtual void Start()
    {
        Destroy(gameObject, deathTime);
    }
}
