/*
 * Spawns daggers around the player's Rigidbody2D on a repeating timer for as long as this object
 * lives. The current Dagger level, refreshed from Tool_spawner on every physics step, picks the
 * spawnerStats entry. That entry sets how many daggers appear in each wave and how long to wait
 * before the next one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DaggerSpawner : MonoBehaviour
{
    public List<SpawnerStats> spawnerStats;
    public GameObject Dagger;
    Rigidbody2D PlayerRb;
    private int Level= 1;
    Tool_Spawner_script Tools;
    // Start is called before the first frame update
    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        LevelUp();
        StartCoroutine(SpawnDagger());
    }

    private void FixedUpdate()
    {
        LevelUp();
    }

    public IEnumerator SpawnDagger()
    {
        while (true)
        {
            
            // A count of 2 or more scatters each dagger at random inside a 2×2 square centred on
            // the player; any smaller count, zero included, spawns exactly one dagger at the
            // player.
            if (spawnerStats[Level - 1].NumberOfSpawns > 1)
            {
                for (int i = 0; i < spawnerStats[Level - 1].NumberOfSpawns; i++)
                {
                    Vector3 GenPosition = new Vector3(Random.Range(PlayerRb.position.x - 1, PlayerRb.position.x + 1), Random.Range(PlayerRb.position.y - 1, PlayerRb.position.y + 1));
                    Instantiate(Dagger, GenPosition, Quaternion.identity);
                }
            }
            else
            {
                Instantiate(Dagger, PlayerRb.position, Quaternion.identity);
            }
            yield return new WaitForSeconds(spawnerStats[Level - 1].SpawnRate);
        }
    }

    public void LevelUp()
    {
        foreach (Tools t in Tools.Tools)
        {
            if (t.Name == "Dagger")
            {
                Level = t.Level;
            }
        }
    }
}
