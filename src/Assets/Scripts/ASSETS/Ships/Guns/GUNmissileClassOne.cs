/*
 * Configures the single rocket: 12 attack, 70 charge, 1 energy, flat damage, a small missile
 * explosion effect, and shotNumber left at its default of 1.
 */
using UnityEngine;

public class GUNmissileClassOne : ShipGun
{
    public GUNmissileClassOne() : base()
    {
        FXObject f = new FXObject();

        f.callSmallMissleExplodeSPACE();

        SetupShipGun("missile", "Rocket", 12f, 70f, 10f, 1, false, 0f, f, "missileone");
        bulletSpeed = 0.04f;
        gunString = "missile_one";
        inventoryString = "inventory_missile_one";
        onScreenString = "missilea";
    }
}
