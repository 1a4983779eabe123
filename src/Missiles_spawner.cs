/*
 * Fires waves of missiles from around the player for as long as this object lives. Each wave first
 * waits SpawnRate, then creates NumberOfSpawns missiles one by one, each at a random offset of up
 * to one unit on x and y from the player. Both values come from spawnerStats at the "Missiles"
 * level, refreshed on each physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Missiles_spawner : MonoBehaviour
{
    public List<SpawnerStats> spawnerStats;
    Tool_Spawner_script Tools;
    public GameObject Missiles;
    GameObject Player;
    int Level = 1;
    // Start is called before the first frame update
    void Start()
    {
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        Player = GameObject.Find("Player");
        LevelUp();
        StartCoroutine(StartSpawning());
    }

    private void FixedUpdate()
    {
        LevelUp();
    }

    public IEnumerator StartSpawning()
    {
        while (true)
        {
            yield return new WaitForSeconds(spawnerStats[Level -1].SpawnRate);
            for (int i = 0; i < spawnerStats[Level - 1].NumberOfSpawns; i++)
            {
                float Xpos = Random.Range(-1f, 1f);
                float Ypos = Random.Range(-1f, 1f);
                Vector3 Position = new Vector3(Player.transform.position.x + Xpos, Player.transform.position.y + Ypos, 0);
                Instantiate(Missiles, Position, Quaternion.identity);
                // The short pause spreads a wave over several frames instead of creating every
                // missile at once.
                yield return new WaitForSeconds(0.01f);
            }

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
