/*
 * Runs a boss duel as a timed loop. A timer climbs to attackCooldown, showing a defend prompt
 * partway and then attacking the player with a random animation. During the attack, a one second
 * window either spawns a counter prompt when playerDefending is set or resets the loop. Die
 * unlocks the next level, hides objects tagged VertHealth, shows the victory splash and removes
 * the boss.
 */
using UnityEngine;

public class BossFight :  MonoBehaviour
{
    #region Global vars

    public float attackTimer;
    public float attackCooldown = 5f;
    public bool playerDefending = false;
    /// <summary>
    /// Fraction of attackCooldown at which the defend prompt appears.
    /// </summary>
    public float defendEventPoint;
    public GameObject attackEvent;
    public GameObject victorySplash;
    public int nextLevelIndex;
    public float defendChance;

    #endregion
    #region Local vars

    bool defendVisable = false;
    bool counterVisable = false;
    GameObject player;
    float animationTimer;
    bool bossAttacking = false;
    Animator anim;

    #endregion
    private void Start()
    {
        anim = GetComponent<Animator>();
        GlobalSettings.LockPortrait();
        player = GameObject.Find("Player");
        player.transform.position = new Vector3(-1.75f, 0, 0f);
        player.transform.localScale *= 0.75f;
    }

    private void Update()
    {
        if (!bossAttacking)
        {
            attackTimer += Time.deltaTime;

            // With defendEventPoint 0.5, the prompt appears once the timer passes half the
            // cooldown. SpawnDefendEvent then draws a new cooldown, say 3, and sets the timer to
            // 1.5, leaving 1.5 seconds until the attack.
            if (attackTimer > attackCooldown * defendEventPoint && !defendVisable)
            {
                defendVisable = true;
                SpawnDefendEvent();
            }


            if (attackTimer > attackCooldown)
            {
                bossAttacking = true;
                defendVisable = false;
                attackTimer = 0f;
                HandleAttack();
            }
        }
        else
        {
            animationTimer += Time.deltaTime;
            // After one second, a defending player gets one counter prompt and playerDefending is
            // cleared. The next frame then takes the other branch and resets the loop.
            if (playerDefending)
            {
                if (animationTimer > 1f && !counterVisable)
                {
                    playerDefending = false;
                    counterVisable = true;
                    SpawnCounterEvent();
                }
            }
            else
            {
                if (animationTimer > 1f)
                {
                    Reset();
                }
            }

        }
    }

    private void SpawnDefendEvent()
    {
        //Randomise the attack cooldown, with the timer at its defend point
        attackCooldown = Random.Range(1f, 4f);
        attackTimer = attackCooldown * defendEventPoint;

        Vector3 screenPoint;

        //Random point on left hand side of screen
        if (Application.loadedLevelName != "Dublin Boss")
        {
            screenPoint = new Vector3(Random.Range(Screen.width * 0.2f, Screen.width * 0.5f), Random.Range(Screen.height * 0.2f, Screen.height * 0.5f), 0);
        }
        else
        {
            screenPoint = new Vector3(Random.Range(Screen.width * 0.2f, Screen.width * 0.5f), Random.Range(Screen.height * 0.5f, Screen.height * 0.8f), 0);
        }



        Vector3 worldPoint = Camera.main.ScreenToWorldPoint(screenPoint);
        // Flattens z so the prompt sits on the 2D plane.
        worldPoint = new Vector3(worldPoint.x, worldPoint.y, 0);

        GameObject gObj = Instantiate(attackEvent, worldPoint, Quaternion.identity) as GameObject;
        AttackEvent ev = gObj.GetComponent<AttackEvent>();
        ev.attackType = AttackType.Defend;
        // The lifetime equals the timer value just set; with defendEventPoint 0.5 that is also the
        // time left before the attack.
        ev.deathTime = attackCooldown * defendEventPoint;
        ev.transform.parent = this.transform;
    }
    private void SpawnCounterEvent()
    {
        //Random point on right hand side of screen
        Vector3 screenPoint = new Vector3(Random.Range(Screen.width * 0.5f, Screen.width * 0.8f), Random.Range(Screen.height * 0.5f, Screen.height * 0.8f), 0);

        Vector3 worldPoint = Camera.main.ScreenToWorldPoint(screenPoint);
        worldPoint = new Vector3(worldPoint.x, worldPoint.y, 0);

        GameObject gObj = Instantiate(attackEvent, worldPoint, Quaternion.identity) as GameObject;
        AttackEvent ev = gObj.GetComponent<AttackEvent>();
        ev.attackType = AttackType.Counter;
        ev.deathTime = attackCooldown * defendEventPoint;
        ev.transform.parent = this.transform;
    }

    private void HandleAttack()
    {
        // Integer Random.Range excludes 4, so rnd is 1 to 3: Punch two times in three, Tail one
        // time in three.
        int rnd = Random.Range(1, 4);
        switch (rnd)
        {
            case 1:
                DoAttack(10f, "Punch");
                break;
            case 2:
                DoAttack(10f, "Punch");
                break;
            case 3:
                DoAttack(10f, "Tail");
                break;
            default:
                DoAttack(10f, "Punch");
                break;
        }
    }

    private void DoAttack(float damage, string animationName)
    {
        anim.SetTrigger(animationName);

        // Damage is sent by message before the player's invincible flag is cleared.
        player.SendMessage("AddDamage", damage);
        player.GetComponent<HealthAndShield>().invincible = false;
    }

    private void Reset()
    {
        defendVisable = false;
        counterVisable = false;
        attackTimer = 0;
        bossAttacking = false;
        animationTimer = 0;
    }

    private void Die()
    {
        PlayerData.UnlockLevel(nextLevelIndex);
        GameObject[] healths = GameObject.FindGameObjectsWithTag("VertHealth");
        foreach(GameObject go in healths)
        {
            go.SetActive(false);
        }
        victorySplash.SetActive(true);
        Destroy(this.gameObject);
    }

    private void MaxOutTimer()
    {
        // Update checks the defend point first. So calling this before the defend prompt has shown
        // spawns that prompt and resets the timer instead of attacking; once the prompt has shown,
        // the attack starts on the next frame.
        attackTimer = attackCooldown;
    }
}
