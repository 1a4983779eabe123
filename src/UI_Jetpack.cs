using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The jetpack's UI object "Jetpack": shows its state (On, Cooldown, Off) in its Text.
/// </summary>
public class UI_Jetpack : MonoBehaviour
{
    public void updateText(string state)
    {
        GetComponent<Text>().text = state;
    }
}
