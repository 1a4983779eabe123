/*
 * Guides one missile to a randomly chosen enemy within a 100-unit cast; on contact it damages that
 * enemy and destroys itself. Update picks the target and removes the missile if that enemy's
 * health reaches zero. FixedUpdate refreshes the "Missiles" level from Tool_spawner, then moves
 * and turns the missile along a path whose progress grows with the square of the time since the
 * target was chosen.
 */
using System.Collections.Generic;
using UnityEngine;

public class Missiles : MonoBehaviour
{
    public List<WeaponStats> weaponStats;
    private int Level = 1;
    Tool_Spawner_script Tools;
    Transform Enemy_Pos;
    public RaycastHit2D[] hits;
    public Vector3 posStart;
    public float duration;
    float startTime;
    // Start is called before the first frame update
    void Start()
    {
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();  
        posStart = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (Enemy_Pos == null)
        {
            hits = Physics2D.CircleCastAll(transform.position, 100, Vector3.forward);
            int r = Random.Range(0, hits.Length);
            // A random hit that isn't tagged Enemy leaves the target unset, so the search repeats
            // next frame.
            if (hits[r].transform.tag == "Enemy")
            {
                Enemy_Pos = hits[r].transform;
                posStart = transform.position;
                startTime = Time.time;
            }
        }

        if(Enemy_Pos != null)
        {
            if(Enemy_Pos.gameObject.GetComponent<Enemy>().health <= 0)
            {
                Destroy(gameObject);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Enemy")
        {
            if(Enemy_Pos != null && collision != null)
            {
                if(collision.gameObject == Enemy_Pos.gameObject)
                {
                    collision.gameObject.GetComponent<Enemy>().TakeDamage(weaponStats[Level - 1].Damage);
                    Destroy(gameObject);
                }
            }
        }
    }


    private void FixedUpdate()
    {
        LevelUp();
        if (Enemy_Pos != null && GameObject.FindWithTag("Enemy") != null)
        {
            // Progress is elapsed²/duration, and Slerp clamps it at 1. With duration 2, one second
            // in gives 0.5 and about 1.41 seconds reaches the target, so the missile starts slowly
            // and speeds up.
            transform.position = Vector3.Slerp(posStart, Enemy_Pos.position, (Time.time - startTime) / (duration)*(Time.time - startTime));
            // Keeps the missile on the z = 0 plane whatever the target's z is.
            transform.position = new Vector3(transform.position.x, transform.position.y, 0);
            Vector3 vectorToTarget = Enemy_Pos.position - transform.position;
            Quaternion q = Quaternion.AngleAxis(Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg, Vector3.forward);
            transform.rotation = Quaternion.Slerp(transform.rotation, q, ((Time.time - startTime) / (duration) * (Time.time - startTime)));

        }
            
    }

    public void LevelUp()
    {
        foreach (Tools t in Tools.Tools)
        {
            if (t.Name == "Missiles")
            {
                Level = t.Level;
            }
        }
    }

}
