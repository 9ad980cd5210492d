/// <summary>
/// Builds the green tee torso item, displayed as T Shirt with a space unlike the blue tee, at armor
/// 1 with colorName greentee.
/// </summary>
public class ARMORplaingreen_chesttee : CrewArmor
{
  public ARMORplaingreen_chesttee()
  {
    name = "T Shirt";
    armorName = "armor_plaingreen_chestpeicetee";
    colorName = "greentee";
    statusImageString = "armor-torso-greentee-statusimage";
    inventoryItemToGenerate = "inventory_armor_plaingreen_chestpeicetee";
    armorValue = 1;
    armorValueOrig = 1;
    isArmor = true;
    isTorso = true;
  }
}
