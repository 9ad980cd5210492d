/// <summary>
/// Sets up the spacesuit torso piece at armor 2, with the spacesuit colorName that its leg piece
/// also uses.
/// </summary>
public class ARMORspacesuit_chest : CrewArmor
{
  public ARMORspacesuit_chest()
  {
    name = "Spacesuit";
    armorName = "armor_spacesuit_chestpeice";
    colorName = "spacesuit";
    statusImageString = "armor-torso-spacesuit-statusimage";
    inventoryItemToGenerate = "inventory_armor_spacesuit_chestpeice";
    armorValue = 2;
    armorValueOrig = 2;
    isArmor = true;
    isTorso = true;
  }
}
