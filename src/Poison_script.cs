/*
 * Runs one poison cloud that shrinks until it vanishes and damages the enemies inside it every
 * half second. damageRoutines maps each enemy to its own damage coroutine: entering starts one,
 * and exiting stops it and removes the entry. Shrink size and damage come from weaponStats at the
 * "Poison" level, refreshed from Tool_spawner on each physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Poison_script : MonoBehaviour
{
    public List<WeaponStats> weaponStats;
    private int Level =1;
    Tool_Spawner_script Tools;
    Dictionary<Enemy, Coroutine> damageRoutines = new Dictionary<Enemy, Coroutine>();
    // Start is called before the first frame update
    void Start()
    {
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        StartCoroutine(SizeChange());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
        LevelUp();
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Enemy")
        {
            Enemy enemy = collision.gameObject.GetComponent<Enemy>();
            Coroutine routine = StartCoroutine(DamageEnemy(enemy));
            if (enemy != null)
            {
                Coroutine previous;
                // A repeated enter by the same enemy replaces its old loop, so it never takes
                // damage from two of this cloud's loops at once.
                if (damageRoutines.TryGetValue(enemy, out previous))
                {
                    StopCoroutine(previous);
                }
                damageRoutines[enemy] = routine;
            }
        }
    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            Enemy enemy = collision.gameObject.GetComponent<Enemy>();
            Coroutine routine;
            if (enemy != null && damageRoutines.TryGetValue(enemy, out routine))
            {
                StopCoroutine(routine);
                damageRoutines.Remove(enemy);
            }
        }
    }

    public IEnumerator SizeChange()
    {
        while (true)
        {
            // Scale drops by Size every 0.01 seconds. Starting at x = 1 with Size.x 0.01, the
            // cloud is removed after 100 ticks, which is at least one second, and its damage
            // coroutines end with it.
            transform.localScale -= weaponStats[Level -1].Size;

            if(transform.localScale.x <= 0)
            {
                Destroy(gameObject);
            }

            

            yield return new WaitForSeconds(0.01f);
        } 
    }

    public IEnumerator DamageEnemy(Enemy enemy)
    {
        while (true)
        {
            if (enemy != null)
            {
                enemy.TakeDamage(weaponStats[Level - 1].Damage);
            }

            

        yield return new WaitForSeconds(0.5f);
        }
    }

    public void LevelUp()
    {
        foreach (Tools t in Tools.Tools)
        {
            if (t.Name == "Poison")
            {
                Level = t.Level;
            }
        }
    }
}
