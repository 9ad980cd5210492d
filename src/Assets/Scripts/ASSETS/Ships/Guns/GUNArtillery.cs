/*
 * Configures the artillery gun: 30 attack, 60 charge time, 3 energy, no energy scaling, a large
 * explosion effect, and passesThrough set.
 */
using UnityEngine;

public class GUNArtillery : ShipGun
{
    public GUNArtillery() : base()
    {
        FXObject f = new FXObject();

        f.callLargeMissleExplodeSPACE();

        SetupShipGun("artillery", "Artillery", 30f, 60f, 0, 3, false, 0, f, "lazer");
        bulletSpeed = 1.2f;
        gunString = "artillery";
        inventoryString = "inventory_artillery";
        onScreenString = "projectilea";
        passesThrough = true;
    }
}
