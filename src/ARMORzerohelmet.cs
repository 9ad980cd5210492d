/// <summary>
/// Builds the zero helmet at armor 15 with boostsMelee and sparks; name is first set to Nil and
/// then overwritten, so it ends as Helmet.
/// </summary>
public class ARMORzerohelmet : CrewArmor
{
  public ARMORzerohelmet()
  {
    name = "Nil";
    armorName = "armor_zero_helmet";
    colorName = "zero";
    statusImageString = "armor-head-zero-statusimage";
    inventoryItemToGenerate = "inventory_armor_zero_helmet";
    armorValue = 15;
    armorValueOrig = 15;
    isArmor = true;
    isHead = true;
    obscuresHair = true;
    boostsMelee = true;
    name = "Helmet";
    sparks = true;
  }
}
