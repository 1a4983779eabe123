using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A spawner's stats at one level.
/// </summary>
[System.Serializable]
public class SpawnerStats
{
    public int NumberOfSpawns;
    public float SpawnRate;
}
