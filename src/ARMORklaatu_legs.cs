/// <summary>
/// Configures the klaatu leg piece at armor 9 in both value fields, equal to the chest, with isLegs
/// and sparks set.
/// </summary>
public class ARMORklaatu_legs : CrewArmor
{
  public ARMORklaatu_legs()
  {
    name = "Gortoid Leggins";
    armorName = "armor_klaatu_leggings";
    colorName = "klaatu";
    statusImageString = "armor-legs-klaatu-statusimage";
    inventoryItemToGenerate = "inventory_armor_klaatu_leggings";
    armorValue = 9;
    armorValueOrig = 9;
    isArmor = true;
    isLegs = true;
    sparks = true;
  }
}
