/// <summary>
/// Sets up power armor as a torso item with armor 20 in both value fields, setting obscuresBody,
/// sparks and statics, the same flag set as the mech suit.
/// </summary>
public class ARMORpowerarmor_chest : CrewArmor
{
  public ARMORpowerarmor_chest()
  {
    name = "Power Armor";
    armorName = "armor_powerarmor_chestpeice";
    colorName = "powerarmor";
    statusImageString = "armor-torso-powerarmor-statusimage";
    inventoryItemToGenerate = "inventory_armor_powerarmor_chestpeice";
    armorValue = 20;
    armorValueOrig = 20;
    isArmor = true;
    isTorso = true;
    obscuresBody = true;
    sparks = true;
    statics = true;
  }
}
