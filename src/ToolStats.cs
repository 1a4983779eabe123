using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The jetpack's stats at one level.
/// </summary>
[System.Serializable]
public class ToolStats
{
    public float FlyTime;
    public float Cooldown;
}
