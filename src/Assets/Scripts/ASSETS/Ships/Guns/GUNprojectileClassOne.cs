/*
 * Configures the 20mm gatling: 3 attack, 45 charge, 1 energy, bulletSpeed 0.06 and shotNumber 3.
 */
using UnityEngine;

public class GUNprojectileClassOne : ShipGun
{
    public GUNprojectileClassOne() : base()
    {
        FXObject f = new FXObject();

        f.callthreexshots2SPACE();

        SetupShipGun("projectile", "20mm Gatling", 3f, 45f, 5f, 1, false, 0f, f, "projectileone");
        bulletSpeed = 0.06f;
        gunString = "projectile_one";
        inventoryString = "inventory_projectile_one";
        onScreenString = "projectilea";
        shotNumber = 3;
    }
}
