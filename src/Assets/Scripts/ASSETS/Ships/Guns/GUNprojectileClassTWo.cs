/*
 * Configures the 30mm gatling, with the same charge, energy, speed and shotNumber as the 20mm one.
 * It differs in having 5 attack instead of 3 and its own sound key.
 */
using UnityEngine;

public class GUNprojectileClassTWo : ShipGun
{
    public GUNprojectileClassTWo() : base()
    {
        FXObject f = new FXObject();

        f.callprojectilesMedium();

        SetupShipGun("projectile", "30mm Gatling", 5f, 45f, 5f, 1, false, 0f, f, "30mm");
        bulletSpeed = 0.06f;
        gunString = "projectile_two";
        inventoryString = "inventory_projectile_two";
        onScreenString = "projectilea";
        shotNumber = 3;
    }
}
