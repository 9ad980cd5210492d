/// <summary>
/// Sets up the spacesuit helmet at armor 1; its colorName is armor-fishbowl and its status image
/// uses the spacehelmet token.
/// </summary>
public class ARMORspacesuit_helmet : CrewArmor
{
  public ARMORspacesuit_helmet()
  {
    name = "Spacesuit";
    armorName = "armor_spacesuit_helmet";
    colorName = "armor-fishbowl";
    statusImageString = "armor-head-spacehelmet-statusimage";
    inventoryItemToGenerate = "inventory_armor_spacesuit_helmet";
    armorValue = 1;
    armorValueOrig = 1;
    isArmor = true;
    isHead = true;
  }
}
