/*
 * Configures the E-War dish: no direct damage, 2 energy, 80 charge, and an Ewar condition with
 * cooldown 65 and amount 10, shown as "-Accuracy".
 */
using UnityEngine;

public class GUNewarclassone : ShipGun
{
    public GUNewarclassone() : base()
    {
        FXObject f = new FXObject();

        f.callSignalJamEffect();

        SetupShipGun("ewar", "E-War", 0f, 80f, 0, 2, false, 0f, f, "ewar");
        hasCondition = true;
        condition = new ShipConditions();
        condition.isEwar = true;
        condition.cooldown = 65f;
        condition.amount = 10f;

        condition.imageString = "enemyEWARicon";
        condition.hoverInfo = "-Accuracy";
        condition.name = "ewar1" + Random.Range(-1000, 1000);
        bulletSpeed = 0.04f;
        gunString = "ewar_one";
        inventoryString = "inventory_ewar_one";
        onScreenString = "missilea";
        // This second assignment is the value that stays, so the on-screen key is ewara.
        onScreenString = "ewara";
    }
}
