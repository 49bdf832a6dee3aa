using System;
using UnityEngine;

/// <summary>
/// A unit with health; OnHealthChanged(health, healthMax) is raised on every change.
/// </summary>
public class BaseUnit : MonoBehaviour {
    [SerializeField]
    private int healthMax = 100;
    private int health;

    public event Action<int, int> OnHealthChanged = delegate { };

    void Awake() {
        health = healthMax;
    }

    public void TakeDamage(int damage) {
        health -= damage;
        OnHealthChanged(health, healthMax);
    }
}
