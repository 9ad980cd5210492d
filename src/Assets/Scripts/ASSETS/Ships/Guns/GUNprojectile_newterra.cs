/*
 * Configures the 15mm array: 3 attack, 40 charge, 2 energy, and shotNumber 6, the highest among
 * these guns.
 */
using UnityEngine;

public class GUNprojectile_newterra : ShipGun
{
    public GUNprojectile_newterra() : base()
    {
        FXObject f = new FXObject();

        f.Call15mmarray();

        SetupShipGun("projectile", "15mm Array", 3f, 40f, 5f, 2, false, 0f, f, "projectileone");
        bulletSpeed = 0.05f;
        gunString = "projectile_newterra";
        inventoryString = "inventory_projectile_newterra";
        onScreenString = "projectilea";
        shotNumber = 6;
    }
}
