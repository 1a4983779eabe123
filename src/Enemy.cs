using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An enemy (tag "Enemy"): loses health by each hit and is destroyed at 0 or below.
/// </summary>
public class Enemy : MonoBehaviour
{
    public float health;

    public void TakeDamage(float damage)
    {
        health -= damage;
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }
}
