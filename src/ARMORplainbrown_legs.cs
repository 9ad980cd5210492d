/// <summary>
/// Builds plain brown leggings, displayed as Pants like the black and gray ones, at armor 1 with
/// colorName brown.
/// </summary>
public class ARMORplainbrown_legs : CrewArmor
{
  public ARMORplainbrown_legs()
  {
    name = "Pants";
    armorName = "armor_plainbrown_leggings";
    colorName = "brown";
    statusImageString = "armor-legs-plainbrown-statusimage";
    inventoryItemToGenerate = "inventory_armor_plainbrown_leggings";
    armorValue = 1;
    armorValueOrig = 1;
    isArmor = true;
    isLegs = true;
  }
}
