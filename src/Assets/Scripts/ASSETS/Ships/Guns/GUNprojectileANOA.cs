/*
 * Configures the 15mm machine gun: 2 attack, 40 charge and 1 energy, with shotNumber 2 against the
 * default of 1.
 */
using UnityEngine;

public class GUNprojectileANOA : ShipGun
{
    public GUNprojectileANOA() : base()
    {
        FXObject f = new FXObject();

        f.callProjectileAnoa();

        SetupShipGun("projectile", "15mm MG", 2f, 40f, 5f, 1, false, 0f, f, "projectileone");
        bulletSpeed = 0.05f;
        gunString = "projectile_anoa";
        inventoryString = "inventory_projectile_anoa";
        onScreenString = "projectileanoa";
        shotNumber = 2;
    }
}
