/// <summary>
/// A legs armor piece worth 1 armor, with armorValueOrig matching, flagged isLegs rather than
/// isHead; its strings pick the status image and inventory item.
/// </summary>
public class ARMORblueshorts_legs : CrewArmor
{
  public ARMORblueshorts_legs()
  {
    name = "Blue Shorts";
    armorName = "armor_blueshorts_leggings";
    colorName = "blueshorts";
    statusImageString = "armor-legs-blueshorts-statusimage";
    inventoryItemToGenerate = "inventory_armor_blueshorts_leggings";
    armorValue = 1;
    armorValueOrig = 1;
    isArmor = true;
    isLegs = true;
  }
}
