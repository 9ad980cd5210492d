/// <summary>
/// Builds the wildarmor leg piece, Leather Pants, at armor 5 with only the isArmor and isLegs flags
/// set.
/// </summary>
public class ARMORwildarmor_legs : CrewArmor
{
  public ARMORwildarmor_legs()
  {
    name = "Leather Pants";
    armorName = "armor_wildarmor_leggings";
    colorName = "wildarmor";
    statusImageString = "armor-legs-wildarmor-statusimage";
    inventoryItemToGenerate = "inventory_armor_wildarmor_leggings";
    armorValue = 5;
    armorValueOrig = 5;
    isArmor = true;
    isLegs = true;
  }
}
