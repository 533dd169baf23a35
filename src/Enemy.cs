/*
 * Base enemy that scrolls left with the scene and records its distance to the player for
 * subclasses. It stops once dead or when no player exists. Touching the player destroys it with an
 * explosion and an upward shove.
 */
using UnityEngine;

[RequireComponent(typeof(HealthAndShield))]
public class Enemy : MonoBehaviour
{
    public float speedPercent;
    public float minFiringDistance;
    public GameObject attackEvent;
    public float minTriggerDistance;
    public GameObject explosion;

    private GameObject player;
    private HealthAndShield enemyHS;
    protected float distanceFromPlayer;
    protected GameObject attackEventInstance;
    protected bool attackable;

    protected virtual void Start()
    {
        transform.parent = null;
        player = GameObject.Find("Player");
        enemyHS = GetComponent<HealthAndShield>();
    }

    protected virtual void Update()
    {
        if (enemyHS.dead || !player)
            return;

        float finalSpeed = GlobalSettings.scrollSpeed * speedPercent;
        distanceFromPlayer = Vector3.Distance(player.transform.position, transform.position);

        transform.position += Vector3.left * finalSpeed * Time.deltaTime;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
            Die();
    }

    private void Die()
    {
        collider2D.enabled = false;
        Destroy(attackEventInstance);
        // Points are awarded only if health already reports dead at the moment of contact.
        if (enemyHS.dead)
            player.SendMessage("AddPoints", 5);

        Vector2 forceVector = Vector2.up * 100f;
        // A force of 100 upward is applied at a point whose x is random in -1 to 1, and the object
        // is removed a second later.
        Vector2 offset = new Vector2(Random.Range(0f, 2f) - 1f, 0f);

        Instantiate(explosion, transform.position, Quaternion.identity);
        collider2D.enabled = false;
        rigidbody2D.AddForceAtPosition(forceVector,offset);
        Destroy(gameObject, 1);
    }
}
