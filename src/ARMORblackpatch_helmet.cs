/// <summary>
/// A head armor piece worth 1 armor, with armorValueOrig matching; unlike the hazmat helmet, its
/// constructor leaves obscuresHair unset, so the hair still shows.
/// </summary>
public class ARMORblackpatch_helmet : CrewArmor
{
  public ARMORblackpatch_helmet()
  {
    name = "Eyepatch";
    armorName = "armor_eyepatch_helmet";
    colorName = "eyepatch";
    statusImageString = "armor-head-eyepatch-statusimage";
    inventoryItemToGenerate = "inventory_armor_eyepatch_helmet";
    armorValue = 1;
    armorValueOrig = 1;
    isArmor = true;
    isHead = true;
  }
}
