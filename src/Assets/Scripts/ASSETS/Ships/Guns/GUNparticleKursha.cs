/*
 * Configures Particle-ADV: multiplier 1.8, 30 charge, 1 energy; a ship with weaponEnergy 5 deals 9
 * damage in TactBullet.
 */
using UnityEngine;

public class GUNparticleKursha : ShipGun
{
    public GUNparticleKursha() : base()
    {
        FXObject f = new FXObject();

        f.callkurshaLaser();

        SetupShipGun("particle", "Particle-ADV", 1.8f, 30f, 0, 1, true, 1.8f, f, "weapon_particle");
        bulletSpeed = 0.04f;
        gunString = "particle_kursha";
        inventoryString = "inventory_particle_kursha";
        onScreenString = "laserkursha";
    }
}
