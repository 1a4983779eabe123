using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A spawned weapon's stats at one level.
/// </summary>
[System.Serializable]
public class WeaponStats
{
    public float Speed;
    public float Damage;
    public float LifeSpan;
    public float DamageCooldown;
    public Vector3 Size;
}
