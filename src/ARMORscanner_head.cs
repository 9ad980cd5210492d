/// <summary>
/// Builds the scanner head item at armor 1; it is the only class here that sets givesDodgeChance,
/// which it pairs with statics.
/// </summary>
public class ARMORscanner_head : CrewArmor
{
  public ARMORscanner_head()
  {
    name = "Scanner";
    armorName = "armor_scanner_helmet";
    colorName = "scanner";
    statusImageString = "armor-head-scanner-statusimage";
    inventoryItemToGenerate = "inventory_armor_scanner_helmet";
    armorValue = 1;
    armorValueOrig = 1;
    isArmor = true;
    isHead = true;
    givesDodgeChance = true;
    statics = true;
  }
}
