/*
 * Configures the death beam: its 2 attackpower is replaced in TactBullet by 5 × weaponEnergy; it
 * costs 3 energy and charges to 60.
 */
using UnityEngine;

public class GUNdeathbeam : ShipGun
{
    public GUNdeathbeam() : base()
    {
        FXObject f = new FXObject();

        f.callkurshaLaser();

        SetupShipGun("deathbeam", "Death beam", 2f, 60f, 0, 3, true, 5f, f, "weapon_particle");
        bulletSpeed = 1.4f;
        gunString = "deathbeam";
        inventoryString = "inventory_deathbeam";
        onScreenString = "deathbeam";
    }
}
