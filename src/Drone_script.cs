/*
 * Drives one drone that picks a random nearby enemy, glides to it and damages it repeatedly while
 * their triggers overlap, until the drone's LifeSpan runs out. Update searches for a target and
 * moves toward it. The trigger callbacks start, hold and stop a single hit coroutine kept in
 * hitRoutine. The "Drone" level from Tool_spawner, refreshed on each physics step, indexes
 * weaponStats for speed, damage, cooldown and lifespan.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Drone_script : MonoBehaviour
{
    public List<WeaponStats> weaponStats;
    Transform Enemy_Pos;
    public Rigidbody2D rb;
    RaycastHit2D[] hits;
    public Animator animator;
    Vector3 Start_Pos;
    float startTime;
    public int Level = 1;
    Tool_Spawner_script Tools;
    Coroutine hitRoutine;
    // Start is called before the first frame update
    void Start()
    {
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        LevelUp();
        StartCoroutine(Life());
    }

    // Update is called once per frame
    void Update()
    {
        GetEnemyLoc();

        if(Enemy_Pos != null)
        {
            // Speed acts as a travel time in seconds: with Speed 2, one second after the target
            // was chosen t is 0.5 and the drone sits halfway. Lerp clamps t at 1, so after that
            // the drone stays on the target's position.
            transform.position = Vector3.Lerp(Start_Pos, Enemy_Pos.position, (Time.time - startTime) / weaponStats[Level - 1].Speed);
        }
    }

    private void FixedUpdate()
    {
        LevelUp();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Enemy")
        {
            if(Enemy_Pos != null && collision != null)
            {
                // Only the chosen target starts the damage loop; other enemies the drone passes
                // through are ignored.
                if(collision.gameObject == Enemy_Pos.gameObject)
                {
                    Enemy enemy = collision.gameObject.GetComponent<Enemy>();
                    animator.SetBool("Attack", true);
                    hitRoutine = StartCoroutine(HitEnemy(enemy));
                }
            }
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            if (Enemy_Pos != null && collision != null)
            {
                if (collision.gameObject == Enemy_Pos.gameObject)
                {
                    animator.SetBool("Attack", true);
                }
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            if (Enemy_Pos != null && collision != null)
            {
                if (collision.gameObject == Enemy_Pos.gameObject)
                {
                    if (hitRoutine != null)
                    {
                        // Stopping the loop here ends the damage when the target leaves contact;
                        // entering again starts a fresh loop.
                        StopCoroutine(hitRoutine);
                        hitRoutine = null;
                    }
                }
            }
        }
    }

    public void GetEnemyLoc()
    {
        // Unity compares a destroyed target equal to null, so a killed enemy makes the drone drop
        // the attack animation and search again.
        if(Enemy_Pos == null)
        {
            animator.SetBool("Attack", false);
            hits = Physics2D.CircleCastAll(transform.position, 10, Vector3.forward);
            // One hit is sampled at random; if it isn't tagged Enemy, no target is set and the
            // search repeats next frame.
            int r = Random.Range(0, hits.Length);
            if (hits[r].transform.tag == "Enemy")
            {
                Enemy_Pos = hits[r].transform;
                Start_Pos = transform.position;
                startTime = Time.time;
            }
        }
    }
    
    public IEnumerator HitEnemy(Enemy enemy)
    {
        while (true)
        {
            if (enemy != null)
            {
                enemy.TakeDamage(weaponStats[Level - 1].Damage);
            }

            yield return new WaitForSeconds(weaponStats[Level - 1].DamageCooldown);
        }
    }

    public IEnumerator Life()
    {
        yield return new WaitForSeconds(weaponStats[Level -1].LifeSpan);
        Destroy(gameObject);
    }

    public void LevelUp()
    {
        foreach (Tools t in Tools.Tools)
        {
            if (t.Name == "Drone")
            {
                Level = t.Level;
            }
        }
    }

}
