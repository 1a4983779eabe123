/*
 * Drops a poison object at a random point within ten units of the player on each axis, at once and
 * then after every wait, for as long as this object exists. The wait is SpawnRate from
 * spawnerStats at the "Poison" level, re-read from Tool_spawner on each physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Poison_Spawner : MonoBehaviour
{
    public List<SpawnerStats> spawnerStats;
    public GameObject Posion;
    Rigidbody2D PlayerRb;
    private int Level =  1;
    Tool_Spawner_script Tools;
    // Start is called before the first frame update
    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        LevelUp();
        StartCoroutine(SpawnPoison());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
        LevelUp();
    }

    public IEnumerator SpawnPoison()
    {
        while (true)
        {
            // The box is centred on the player's current position, so the drops follow the player
            // as it moves.
            Vector3 GenPosition = new Vector3(Random.Range(PlayerRb.position.x - 10, PlayerRb.position.x + 10), Random.Range(PlayerRb.position.y - 10, PlayerRb.position.y + 10));
            Instantiate(Posion, GenPosition, Quaternion.identity);
            yield return new WaitForSeconds(spawnerStats[Level -  1].SpawnRate);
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
