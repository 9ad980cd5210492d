/// <summary>
/// Sets up the standard armor torso piece at armor 3, matching the standard helmet, with only the
/// isArmor and isTorso flags set.
/// </summary>
public class ARMORstandardarmor_chest : CrewArmor
{
  public ARMORstandardarmor_chest()
  {
    name = "Standard Armor";
    armorName = "armor_standardarmor_chestpeice";
    colorName = "standardarmor";
    statusImageString = "armor-torso-standardarmor-statusimage";
    inventoryItemToGenerate = "inventory_armor_standardarmor_chestpeice";
    armorValue = 3;
    armorValueOrig = 3;
    isArmor = true;
    isTorso = true;
  }
}
