/// <summary>
/// A head armor piece worth 7 armor, with armorValueOrig matching, that also hides the wearer's
/// hair; its strings pick the status image and inventory item.
/// </summary>
public class AMORhazmat_helmet : CrewArmor
{
  public AMORhazmat_helmet()
  {
    name = "Hazmat Suit";
    armorName = "armor_hazmat_helmet";
    colorName = "hazmat";
    statusImageString = "armor-head-hazmat-statusimage";
    inventoryItemToGenerate = "inventory_armor_hazmat_helmet";
    armorValue = 7;
    armorValueOrig = 7;
    isArmor = true;
    isHead = true;
    obscuresHair = true;
  }
}
