/*
 * Creates a drone one unit to the right of the player at once, then again after every wait, for as
 * long as this object lives. The wait comes from spawnerStats at the current "Drone" level. That
 * level is re-read from Tool_spawner on each physics step, so an upgrade changes the interval from
 * the next wave on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Drone_spawner : MonoBehaviour
{
    public GameObject Drone;
    Rigidbody2D PlayerRb;
    private int Level = 1;
    Tool_Spawner_script Tools;
    public List<SpawnerStats> spawnerStats;

    // Start is called before the first frame update
    void Start()
    {
        PlayerRb = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        LevelUp();
        StartCoroutine(SpawnDrone());
    }

    // Update is called once per frame
    void Update()
    {
        

    }

    public void FixedUpdate()
    {
        LevelUp();
    }

    public IEnumerator SpawnDrone()
    {
        while (true)
        {
            Vector3 pos = new Vector3(PlayerRb.position.x + 1, PlayerRb.position.y);
            Instantiate(Drone, pos, Quaternion.identity);
            yield return new WaitForSeconds(spawnerStats[Level - 1].SpawnRate);
        }
    }

    public void LevelUp()
    {
        foreach (Tools t in Tools.Tools)
        {
            if(t.Name == "Drone")
            {
                Level = t.Level;
            }
        }
    }
}
