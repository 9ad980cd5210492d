/// <summary>
/// Builds the red bandana head item at armor 1; its colorName is headband rather than the
/// redbandana token of its keys.
/// </summary>
public class ARMORredbandana_helmet : CrewArmor
{
  public ARMORredbandana_helmet()
  {
    name = "Bandana";
    armorName = "armor_redbandana_helmet";
    colorName = "headband";
    statusImageString = "armor-head-redbandana-statusimage";
    inventoryItemToGenerate = "inventory_armor_redbandana_helmet";
    armorValue = 1;
    armorValueOrig = 1;
    isArmor = true;
    isHead = true;
  }
}
