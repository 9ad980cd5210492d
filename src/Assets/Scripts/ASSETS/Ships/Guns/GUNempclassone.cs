/*
 * Configures the small EMP: no direct damage, 2 energy, 80 charge, and an EMP condition with
 * cooldown 40. It is named emp1, a fixed name like the overloader's slow1, whereas the other
 * condition guns add a random suffix.
 */
using UnityEngine;

public class GUNempclassone : ShipGun
{
    public GUNempclassone() : base()
    {
        FXObject f = new FXObject();

        f.calleffectEMPExplode();

        SetupShipGun("emp", "Small EMP", 0f, 80f, 4f, 2, false, 0f, f, "emp");

        hasCondition = true;
        condition = new ShipConditions();
        condition.isEMP = true;
        condition.cooldown = 40f;

        condition.imageString = "enemyEMPicon";
        condition.hoverInfo = "No power";
        condition.name = "emp1";
        bulletSpeed = 0.016f;
        gunString = "emp_one";
        inventoryString = "inventory_emp_one";
        onScreenString = "empa";
    }
}
