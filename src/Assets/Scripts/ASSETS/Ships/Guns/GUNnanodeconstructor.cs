/*
 * Configures the nano-deconstructor: no direct damage, 2 energy, 80 charge, and a damage-over-time
 * condition with cooldown 120 and amount 0.003, a quarter of the disintegrator's 0.012.
 */
using UnityEngine;

public class GUNnanodeconstructor : ShipGun
{
    public GUNnanodeconstructor() : base()
    {
        FXObject f = new FXObject();

        f.callNano();

        SetupShipGun("nano", "Nano Deconst", 0f, 80f, 0, 2, false, 0f, f, "ewar");

        hasCondition = true;
        condition = new ShipConditions();
        condition.isDot = true;
        condition.cooldown = 120f;
        condition.amount = 0.003f;

        condition.imageString = "enemyDOTicon";
        condition.hoverInfo = "-HP";
        condition.name = "nanobots" + Random.Range(-1000, 1000);
        bulletSpeed = 0.016f;
        gunString = "nano_Deconstructor";
        inventoryString = "inventory_nano_Deconstructor";
        onScreenString = "nano";
    }
}
