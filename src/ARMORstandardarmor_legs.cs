/// <summary>
/// Sets up the standard leg piece at armor 2 in both value fields, one less than the standard torso
/// and helmet.
/// </summary>
public class ARMORstandardarmor_legs : CrewArmor
{
  public ARMORstandardarmor_legs()
  {
    name = "Standard Pants";
    armorName = "armor_standardarmor_leggings";
    colorName = "standardarmor";
    statusImageString = "armor-legs-standardarmor-statusimage";
    inventoryItemToGenerate = "inventory_armor_standardarmor_leggings";
    armorValue = 2;
    armorValueOrig = 2;
    isArmor = true;
    isLegs = true;
  }
}
