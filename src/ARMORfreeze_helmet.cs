/*
 * Defines the freeze helmet with armor 10 in both value fields, the head slot and obscuresHair,
 * and statics where the other freeze pieces set sparks.
 */
using System;

public class ARMORfreeze_helmet : CrewArmor
{
  public ARMORfreeze_helmet()
  {
    name = "Environment Helmet";
    armorName = "armor_freeze_helmet";
    colorName = "freeze";
    statusImageString = "armor-head-freeze-statusimage";
    inventoryItemToGenerate = "inventory_armor_freeze_helmet";
    armorValue = 10;
    armorValueOrig = 10;
    isArmor = true;
    isHead = true;
    obscuresHair = true;
    statics = true;
  }
}
