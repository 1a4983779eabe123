/*
 * Launches one dagger in a straight line toward where the mouse cursor was at spawn. The dagger
 * damages the first Enemy-tagged collider it touches and then removes itself, or removes itself
 * once its level's LifeSpan runs out. Level is copied from the "Dagger" entry of the shared
 * Tool_spawner list in Start and on every physics step, and it indexes weaponStats so that entry 0
 * holds level 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DaggerScript : MonoBehaviour
{
    public List<WeaponStats> weaponStats;
    public Rigidbody2D rb;
    public float Speed;
    public float Damage;
    Tool_Spawner_script Tools;
    private int Level = 1;

    Vector2 mousePos, MoveDirection;
    void Start()
    {
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        // The direction is fixed once here, so later cursor moves don't steer the dagger;
        // normalizing it leaves weaponStats Speed alone to set the pace.
        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        MoveDirection = new Vector2(mousePos.x - transform.position.x, mousePos.y - transform.position.y);
        MoveDirection = MoveDirection.normalized;
        rb.velocity = new Vector2(0, 0);
        LevelUp();
        StartCoroutine(DeleteDagger());
    }
    void Update()
    {
        rb.velocity = MoveDirection * weaponStats[Level -1].Speed;
    }
    private void FixedUpdate()
    {
        LevelUp();
    }

    public IEnumerator DeleteDagger()
    {
        yield return new WaitForSeconds(weaponStats[Level - 1].LifeSpan);
        Destroy(gameObject);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Enemy")
        {
            collision.gameObject.GetComponent<Enemy>().TakeDamage(weaponStats[Level - 1].Damage);
            Destroy(gameObject);
        }
    }

    public void LevelUp()
    {
        foreach(Tools t in Tools.Tools)
        {
            if(t.Name == "Dagger")
            {
                Level = t.Level;
            }
        }
    }
}
