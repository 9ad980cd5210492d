/*
 * Configures the overloader: 1 energy, 80 charge, and a slow condition with amount 2 named slow1.
 * Its type is "killswitch", so GenerateABullet gives its shots the same "tactkillswitch" sprite
 * key as the kill switch.
 */
using UnityEngine;

public class GUNoverloader : ShipGun
{
    public GUNoverloader() : base()
    {
        FXObject f = new FXObject();

        f.calleffectEMPExplode();

        SetupShipGun("killswitch", "Overloader", 0f, 80f, 4f, 1, false, 0f, f, "ewar");

        hasCondition = true;
        condition = new ShipConditions();
        condition.isSlow = true;
        condition.cooldown = 60f;
        condition.amount = 2f;

        condition.imageString = "flipicon";
        condition.hoverInfo = "slow";
        condition.name = "slow1";
        bulletSpeed = 0.016f;
        gunString = "overloader";
        inventoryString = "inventory_overloader";
        onScreenString = "empa";
    }
}
