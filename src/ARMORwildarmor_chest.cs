/// <summary>
/// Builds the wildarmor torso piece, Leather Armor, at armor 6, the top value of the wildarmor set.
/// </summary>
public class ARMORwildarmor_chest : CrewArmor
{
  public ARMORwildarmor_chest()
  {
    name = "Leather Armor";
    armorName = "armor_wildarmor_chestpeice";
    colorName = "wildarmor";
    statusImageString = "armor-torso-wildarmor-statusimage";
    inventoryItemToGenerate = "inventory_armor_wildarmor_chestpeice";
    armorValue = 6;
    armorValueOrig = 6;
    isArmor = true;
    isTorso = true;
  }
}
