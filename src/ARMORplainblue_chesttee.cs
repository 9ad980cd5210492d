/// <summary>
/// Builds the blue tee torso item, displayed as TShirt, at armor 1, with colorName bluetee, the
/// token its status image key also uses.
/// </summary>
public class ARMORplainblue_chesttee : CrewArmor
{
  public ARMORplainblue_chesttee()
  {
    name = "TShirt";
    armorName = "armor_plainblue_chestpeicetee";
    colorName = "bluetee";
    statusImageString = "armor-torso-bluetee-statusimage";
    inventoryItemToGenerate = "inventory_armor_plainblue_chestpeicetee";
    armorValue = 1;
    armorValueOrig = 1;
    isArmor = true;
    isTorso = true;
  }
}
