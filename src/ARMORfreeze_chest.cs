/*
 * Defines the freeze torso piece, named Environment Suit, with armor 10 in both value fields plus
 * the isTorso and sparks flags.
 */
using System;

public class ARMORfreeze_chest : CrewArmor
{
  public ARMORfreeze_chest()
  {
    name = "Environment Suit";
    armorName = "armor_freeze_chestpeice";
    colorName = "freeze";
    statusImageString = "armor-torso-freeze-statusimage";
    inventoryItemToGenerate = "inventory_armor_freeze_chestpeice";
    armorValue = 10;
    armorValueOrig = 10;
    isArmor = true;
    isTorso = true;
    sparks = true;
  }
}
