/*
 * Defines the freeze leg piece, Environment Pants, at armor 10 like the freeze chest and helmet,
 * with isLegs and sparks set.
 */
using System;

public class ARMORfreeze_legs : CrewArmor
{
  public ARMORfreeze_legs()
  {
    name = "Environment Pants";
    armorName = "armor_freeze_leggings";
    colorName = "freeze";
    statusImageString = "armor-legs-freeze-statusimage";
    inventoryItemToGenerate = "inventory_armor_freeze_leggings";
    armorValue = 10;
    armorValueOrig = 10;
    isArmor = true;
    isLegs = true;
    sparks = true;
  }
}
