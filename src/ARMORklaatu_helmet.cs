/// <summary>
/// Configures the klaatu helmet at armor 8, one less than the klaatu chest and legs, and sets the
/// head slot, obscuresHair and sparks.
/// </summary>
public class ARMORklaatu_helmet : CrewArmor
{
  public ARMORklaatu_helmet()
  {
    name = "Gortoid Helmet";
    armorName = "armor_klaatu_helmet";
    colorName = "klaatu";
    statusImageString = "armor-head-klaatu-statusimage";
    inventoryItemToGenerate = "inventory_armor_klaatu_helmet";
    armorValue = 8;
    armorValueOrig = 8;
    isArmor = true;
    isHead = true;
    obscuresHair = true;
    sparks = true;
  }
}
