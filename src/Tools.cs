using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One of the player's tools and its level.
/// </summary>
[System.Serializable]
public class Tools
{
    public string Name;
    public int Level;
}
