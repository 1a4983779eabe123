/*
 * Moves a fire ball on an outward spiral around the point where the player stood when the ball
 * spawned. It grows by Size every 0.1 seconds, damages each enemy it enters, and is destroyed
 * after five seconds. Speed and damage come from weaponStats at the "Fire Ball" level, refreshed
 * from Tool_spawner on each physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fire_Ball_Script : MonoBehaviour
{
    public List<WeaponStats> weaponStats;
    public Vector3 Size;
    Vector3 Pos;
    Rigidbody2D Player;
    private int Level = 1;
    Tool_Spawner_script Tools;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        // The centre is captured only once, so the spiral doesn't follow the player afterward.
        Pos = Player.position;
        StartCoroutine(Life());
        StartCoroutine(SizeChange());



    }

    // Update is called once per frame
    void Update()
    {
        Vector3 vectorToTarget = Pos - transform.position;

        // Negating gives the outward direction. Turning it 80 degrees about z makes the motion
        // mostly sideways with a small outward part, which traces the spiral.
        vectorToTarget = Quaternion.Euler(0, 0, 80) * -vectorToTarget;

        float speed = weaponStats[Level - 1].Speed * Time.deltaTime;

        transform.Translate(vectorToTarget.normalized * speed, Space.World);

        Quaternion q = Quaternion.AngleAxis(Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg, Vector3.forward);
        transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * weaponStats[Level - 1].Speed);
    }

    private void FixedUpdate()
    {
        LevelUp();
    }

    public IEnumerator Life()
    {
        yield return new WaitForSeconds(5);
        Destroy(gameObject);
    }

    public IEnumerator SizeChange()
    {
        while (true)
        {
            transform.localScale += Size;
            yield return new WaitForSeconds(0.1f);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            
                collision.gameObject.GetComponent<Enemy>().TakeDamage(weaponStats[Level - 1].Damage);
            
        }
    }

    public void LevelUp()
    {
        foreach (Tools t in Tools.Tools)
        {
            if (t.Name == "Fire Ball")
            {
                Level = t.Level;
            }
        }
    }
}
