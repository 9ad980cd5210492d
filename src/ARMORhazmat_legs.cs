/// <summary>
/// Creates the hazmat leg piece, which shares the display name Hazmat Suit with the chest, at armor
/// 7 in both value fields.
/// </summary>
public class ARMORhazmat_legs : CrewArmor
{
  public ARMORhazmat_legs()
  {
    name = "Hazmat Suit";
    armorName = "armor_hazmat_leggings";
    colorName = "hazmat";
    statusImageString = "armor-legs-hazmat-statusimage";
    inventoryItemToGenerate = "inventory_armor_hazmat_leggings";
    armorValue = 7;
    armorValueOrig = 7;
    isArmor = true;
    isLegs = true;
  }
}
