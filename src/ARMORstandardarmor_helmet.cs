/// <summary>
/// Sets up the standard helmet at armor 3 in both value fields, with no flags beyond isArmor and
/// isHead.
/// </summary>
public class ARMORstandardarmor_helmet : CrewArmor
{
  public ARMORstandardarmor_helmet()
  {
    name = "standard Helmet";
    armorName = "armor_standardarmor_helmet";
    colorName = "standardarmor";
    statusImageString = "armor-head-standardarmor-statusimage";
    inventoryItemToGenerate = "inventory_armor_standardarmor_helmet";
    armorValue = 3;
    armorValueOrig = 3;
    isArmor = true;
    isHead = true;
  }
}
