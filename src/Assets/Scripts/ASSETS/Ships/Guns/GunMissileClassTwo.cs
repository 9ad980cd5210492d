/*
 * Configures dual rockets: 15 attack with shotNumber 2, 80 charge, 2 energy, and a bulletSpeed of
 * 0.02, slower than the single rocket's 0.04.
 */
using UnityEngine;

public class GunMissileClassTwo : ShipGun
{
    public GunMissileClassTwo() : base()
    {
        FXObject f = new FXObject();

        f.callSmallMissleExplodeSPACE();

        SetupShipGun("missile", "Dual Rockets", 15f, 80f, 10f, 2, false, 0f, f, "missileone");
        bulletSpeed = 0.02f;
        shotNumber = 2;
        gunString = "missile_two";
        inventoryString = "inventory_missile_two";
        onScreenString = "missilea";
    }
}
