/*
 * Configures the nuke: 60 attack, 160 charge and 3 energy. It also sets staticsscreen, which no
 * other gun here does.
 */
using UnityEngine;

public class GUNnuke : ShipGun
{
    public GUNnuke() : base()
    {
        FXObject f = new FXObject();

        f.CallNukeExplode();
        staticsscreen = true;

        SetupShipGun("nuke", "Nuke", 60f, 160f, 10f, 3, false, 0f, f, "missileone");
        bulletSpeed = 0.04f;
        gunString = "nuke";
        inventoryString = "inventory_nuke";
        onScreenString = "nuke";
    }
}
