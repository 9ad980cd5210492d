/*
 * Configures Particle II: multiplier 2, 35 charge, 2 energy, and a bulletSpeed of 0.05 against
 * Particle I's 0.04.
 */
using UnityEngine;

public class GUNparticleclasstwo : ShipGun
{
    public GUNparticleclasstwo() : base()
    {
        FXObject f = new FXObject();

        f.callkurshaLaser();

        SetupShipGun("particle", "Particle II", 2f, 35f, 0, 2, true, 2f, f, "weapon_particle");
        bulletSpeed = 0.05f;
        gunString = "particle_two";
        inventoryString = "inventory_particle_two";
        onScreenString = "lasera";
    }
}
