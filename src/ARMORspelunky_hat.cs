/// <summary>
/// Creates this hat as a head item with armor 1 in both value fields and no flags beyond isArmor
/// and isHead.
/// </summary>
public class ARMORspelunky_hat : CrewArmor
{
  public ARMORspelunky_hat()
  {
    name = "Spelunkers Hat";
    armorName = "armor_spelunky_helmet";
    colorName = "spelunky";
    statusImageString = "armor-head-spelunky-statusimage";
    inventoryItemToGenerate = "inventory_armor_spelunky_helmet";
    armorValue = 1;
    armorValueOrig = 1;
    isArmor = true;
    isHead = true;
  }
}
