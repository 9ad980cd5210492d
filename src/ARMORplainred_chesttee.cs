/// <summary>
/// Builds the red tee torso item, displayed as T Shirt, at armor 1, with redtee as both its
/// colorName and its status image token.
/// </summary>
public class ARMORplainred_chesttee : CrewArmor
{
  public ARMORplainred_chesttee()
  {
    name = "T Shirt";
    armorName = "armor_plainred_chestpeicetee";
    colorName = "redtee";
    statusImageString = "armor-torso-redtee-statusimage";
    inventoryItemToGenerate = "inventory_armor_plainred_chestpeicetee";
    armorValue = 1;
    armorValueOrig = 1;
    isArmor = true;
    isTorso = true;
  }
}
