/// <summary>
/// Sets up the holy leg piece, Holy Pants, which matches the robes at armor 8 and likewise sets
/// sparks.
/// </summary>
public class ARMORholy_legs : CrewArmor
{
  public ARMORholy_legs()
  {
    name = "Holy Pants";
    armorName = "armor_holy_leggings";
    colorName = "holy";
    statusImageString = "armor-legs-holy-statusimage";
    inventoryItemToGenerate = "inventory_armor_holy_leggings";
    armorValue = 8;
    armorValueOrig = 8;
    isArmor = true;
    isLegs = true;
    sparks = true;
  }
}
