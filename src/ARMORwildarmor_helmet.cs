/// <summary>
/// Builds the wildarmor head piece, leather hood, at armor 4, which is below the chest's 6 and the
/// legs' 5.
/// </summary>
public class ARMORwildarmor_helmet : CrewArmor
{
  public ARMORwildarmor_helmet()
  {
    name = "leather hood";
    armorName = "armor_wildarmor_helmet";
    colorName = "wildarmor";
    statusImageString = "armor-head-wildarmor-statusimage";
    inventoryItemToGenerate = "inventory_armor_wildarmor_helmet";
    armorValue = 4;
    armorValueOrig = 4;
    isArmor = true;
    isHead = true;
  }
}
