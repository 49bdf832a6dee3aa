/*
 * Shows a unit's health as an image fill. The fill resets to full when enabled and then follows
 * the unit's health-changed event until health reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour {

    private BaseUnit baseUnit;

    [SerializeField]
    private Image fillImage;

    void OnEnable() {
        fillImage.fillAmount = 1;
    }

    public void SetUnit(BaseUnit unit) {
        baseUnit = unit;
        baseUnit.OnHealthChanged += BaseUnit_OnHealthChanged;
    }

    private void BaseUnit_OnHealthChanged(int health, int healthMax) {
        DisplayHealth(health, healthMax);
        if (health <= 0) {
            // Stops listening once the unit is at zero health; calling SetUnit again subscribes
            // anew.
            baseUnit.OnHealthChanged -= BaseUnit_OnHealthChanged;
        }
    }

    private void DisplayHealth(int health, int healthMax) {
        // The float cast avoids integer division: 30 of 120 gives 0.25 rather than 0.
        fillImage.fillAmount = (float)health / healthMax;
    }
}
