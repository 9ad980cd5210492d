/*
 * Configures the kill switch: no direct damage, 3 energy, 90 charge, and a slow condition with
 * cooldown 100 and amount 9999, against the overloader's slow amount of 2. Its bullets get the
 * sprite key "tactkillswitch" from GenerateABullet.
 */
using UnityEngine;

public class GUNkillswitch : ShipGun
{
    public GUNkillswitch() : base()
    {
        FXObject f = new FXObject();

        f.callSignalJamEffect();

        SetupShipGun("killswitch", "Kill Switch", 0f, 90f, 0, 3, false, 0f, f, "ewar");

        hasCondition = true;
        condition = new ShipConditions();
        condition.isSlow = true;
        condition.cooldown = 100f;
        condition.amount = 9999f;

        condition.imageString = "enemyKSicon";
        condition.hoverInfo = "-Engines";
        condition.name = "killswitch" + Random.Range(-1000, 1000);
        bulletSpeed = 0.04f;
        gunString = "killswitch";
        inventoryString = "inventory_killswitch";
        onScreenString = "ewara";
    }
}
