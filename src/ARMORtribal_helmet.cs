/// <summary>
/// Creates the tribal helmet at armor 6, the highest of the tribal pieces, with no extra flags.
/// </summary>
public class ARMORtribal_helmet : CrewArmor
{
  public ARMORtribal_helmet()
  {
    name = "Traditional Helmet";
    armorName = "armor_tribal_helmet";
    colorName = "tribal";
    statusImageString = "armor-head-tribal-statusimage";
    inventoryItemToGenerate = "inventory_armor_tribal_helmet";
    armorValue = 6;
    armorValueOrig = 6;
    isArmor = true;
    isHead = true;
  }
}
