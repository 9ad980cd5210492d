/*
 * Configures a gun with 0 direct damage and a long 160 charge time. Its effect comes from a
 * damage-over-time ShipConditions with cooldown 320 and amount 0.012.
 */
using UnityEngine;

public class GUNdisintegrator : ShipGun
{
    public GUNdisintegrator() : base()
    {
        FXObject f = new FXObject();

        f.callNano();

        SetupShipGun("nano", "Disintegrator", 0f, 160f, 0, 3, false, 0, f, "ewar");

        hasCondition = true;
        condition = new ShipConditions();
        condition.isDot = true;
        condition.cooldown = 320f;
        condition.amount = 0.012f;

        condition.imageString = "enemyDOTicon";
        condition.hoverInfo = "-HP";
        // The random suffix runs from -1000 to 999, which usually gives each constructed gun a
        // different condition name.
        condition.name = "disintegrator" + Random.Range(-1000, 1000);
        bulletSpeed = 0.015f;
        gunString = "disintegrator";
        inventoryString = "inventory_disintegrator";
        onScreenString = "nano";
    }
}
