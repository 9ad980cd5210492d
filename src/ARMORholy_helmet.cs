/// <summary>
/// Sets up the holy head piece at armor 7, one below the holy robes and pants, with sparks and
/// without obscuresHair.
/// </summary>
public class ARMORholy_helmet : CrewArmor
{
  public ARMORholy_helmet()
  {
    name = "Holy Hood";
    armorName = "armor_holy_helmet";
    colorName = "holy";
    statusImageString = "armor-head-holy-statusimage";
    inventoryItemToGenerate = "inventory_armor_holy_helmet";
    armorValue = 7;
    armorValueOrig = 7;
    isArmor = true;
    isHead = true;
    sparks = true;
  }
}
