/// <summary>
/// Creates the tribal leg piece, Traditional Pants, at armor 2 in both value fields, with isLegs as
/// its slot flag.
/// </summary>
public class ARMORtribal_legs : CrewArmor
{
  public ARMORtribal_legs()
  {
    name = "Traditional Pants";
    armorName = "armor_tribal_leggings";
    colorName = "tribal";
    statusImageString = "armor-legs-tribal-statusimage";
    inventoryItemToGenerate = "inventory_armor_tribal_leggings";
    armorValue = 2;
    armorValueOrig = 2;
    isArmor = true;
    isLegs = true;
  }
}
