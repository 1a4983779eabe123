using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's tools, on the object "Tool_spawner"; every script reads its level from here by name.
/// </summary>
public class Tool_Spawner_script : MonoBehaviour
{
    public List<Tools> Tools;
}
