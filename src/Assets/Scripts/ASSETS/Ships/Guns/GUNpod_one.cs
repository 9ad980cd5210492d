/*
 * Configures nano pods: no direct damage, 2 energy, 70 charge, and a damage-over-time condition
 * with cooldown 120 and amount 0.008. That amount lies between the nano-deconstructor's 0.003 and
 * the disintegrator's 0.012.
 */
using UnityEngine;

public class GUNpod_one : ShipGun
{
    public GUNpod_one() : base()
    {
        FXObject f = new FXObject();

        f.callNano();

        SetupShipGun("nano", "Nano Pods", 0f, 70f, 0, 2, false, 0f, f, "ewar");

        hasCondition = true;
        condition = new ShipConditions();
        condition.isDot = true;
        condition.cooldown = 120f;
        condition.amount = 0.008f;

        condition.imageString = "enemyDOTicon";
        condition.hoverInfo = "-HP";
        condition.name = "pod" + Random.Range(-1000, 1000);
        bulletSpeed = 0.016f;
        gunString = "podone";
        inventoryString = "inventory_podone";
        onScreenString = "nano";
    }
}
