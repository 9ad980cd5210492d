/*
 * Configures the NX rocket: 15 attack for 1 energy with a 60 charge, against the tier-one rocket's
 * 12 attack and 70 charge.
 */
using UnityEngine;

public class GUNmissileKaidun : ShipGun
{
    public GUNmissileKaidun() : base()
    {
        FXObject f = new FXObject();

        f.kaidunMissile();

        SetupShipGun("missile", "NX Rocket", 15f, 60f, 10f, 1, false, 0f, f, "missileone");
        bulletSpeed = 0.05f;
        gunString = "missile_kaidun";
        inventoryString = "inventory_missile_kaidun";
        onScreenString = "missilekaidun";
    }
}
