/// <summary>
/// Makes the bow a head item with an armor value of 1 and no flags beyond isArmor and isHead.
/// </summary>
public class ARMORbow : CrewArmor
{
  public ARMORbow()
  {
    name = "Bow";
    armorName = "armor_bow_helmet";
    colorName = "bow";
    statusImageString = "armor-head-bow-statusimage";
    inventoryItemToGenerate = "inventory_armor_bow_helmet";
    armorValue = 1;
    armorValueOrig = 1;
    isArmor = true;
    isHead = true;
  }
}
