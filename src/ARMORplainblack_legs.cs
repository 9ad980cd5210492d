/// <summary>
/// Builds plain black leggings, displayed simply as Pants, at armor 1, with colorName black rather
/// than the plainblack token in its keys.
/// </summary>
public class ARMORplainblack_legs : CrewArmor
{
  public ARMORplainblack_legs()
  {
    name = "Pants";
    armorName = "armor_plainblack_leggings";
    colorName = "black";
    statusImageString = "armor-legs-plainblack-statusimage";
    inventoryItemToGenerate = "inventory_armor_plainblack_leggings";
    armorValue = 1;
    armorValueOrig = 1;
    isArmor = true;
    isLegs = true;
  }
}
