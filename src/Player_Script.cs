using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player, on the object "Player"; Flying is set by the jetpack.
/// </summary>
public class Player_Script : MonoBehaviour
{
    public bool Flying;
}
