/// <summary>
/// Builds blue leggings at armor 1; the display name Blue Pants is assigned last, after all the
/// other members are set.
/// </summary>
public class ARMORplainblue_legs : CrewArmor
{
  public ARMORplainblue_legs()
  {
    armorName = "armor_plainblue_leggings";
    colorName = "blue";
    statusImageString = "armor-legs-plainblue-statusimage";
    inventoryItemToGenerate = "inventory_armor_plainblue_leggings";
    armorValue = 1;
    armorValueOrig = 1;
    isArmor = true;
    isLegs = true;
    name = "Blue Pants";
  }
}
