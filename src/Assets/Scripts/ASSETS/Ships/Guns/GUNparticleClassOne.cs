/*
 * Configures Particle I: energy-scaled damage with multiplier 1.5, so a ship with weaponEnergy 2
 * deals 3. It has a 30 charge and costs 1 energy.
 */
using UnityEngine;

public class GUNparticleClassOne : ShipGun
{
    public GUNparticleClassOne() : base()
    {
        FXObject f = new FXObject();

        f.calleffectspaceSmallLaser();

        SetupShipGun("particle", "Particle I", 1.5f, 30f, 0, 1, true, 1.5f, f, "weapon_particle");
        bulletSpeed = 0.04f;
        gunString = "particle_one";
        inventoryString = "inventory_particle_one";
        onScreenString = "lasera";
    }
}
