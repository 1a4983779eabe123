/*
 * Spawns a fire ball one unit to the right of the player at once and again after each wait, for as
 * long as this object exists. The wait is spawnerStats' SpawnRate at the "Fire Ball" level, which
 * this class re-reads from Tool_spawner every frame in Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fire_Ball_Spawner : MonoBehaviour
{
    public List<SpawnerStats> spawnerStats;
    public GameObject Fire_Ball;
    Rigidbody2D PlayerRb;
    private int Level = 1;
    Tool_Spawner_script Tools;

    // Start is called before the first frame update
    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        LevelUp();
        StartCoroutine(SpawnFireBall());
    }

    // Update is called once per frame
    void Update()
    {
        LevelUp();
    }

    public IEnumerator SpawnFireBall()
    {
        while (true)
        {
            Vector3 Spawnpos = new Vector3(PlayerRb.position.x + 1, PlayerRb.position.y);
            Instantiate(Fire_Ball, Spawnpos, Quaternion.identity);
            yield return new WaitForSeconds(spawnerStats[Level - 1].SpawnRate);
        }
    }

    public void LevelUp()
    {
        foreach (Tools t in Tools.Tools)
        {
            if(t.Name == "Fire Ball")
            {
                Level = t.Level;
            }
        }
    }
}
