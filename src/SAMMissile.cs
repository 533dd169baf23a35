/*
 * Once armed, moves along its local right axis at speed per second; on a trigger contact with a
 * Player-tagged object it sends AddDamage with damage and QueDamage, spawns effect and destroys
 * itself.
 */
using UnityEngine;

public class SAMMissile : MonoBehaviour {

    public GameObject effect;
    public float damage;
    public float speed;

    [HideInInspector]
    public bool armed = false;

    void Update()
    {
        if (armed)
            transform.position += transform.right * speed * Time.deltaTime;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag != "Player") return;
        col.gameObject.SendMessage("AddDamage", damage);
        col.gameObject.SendMessage("QueDamage");
        Instantiate(effect, transform.position, Quaternion.identity);
        Destroy(this.gameObject);
    }
}
